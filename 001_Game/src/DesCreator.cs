using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES of the message header: ECB, no padding, key AppConst.DesKey.
/// </summary>
public static class DesCreator
{
    /// <summary>
    /// The length must be a multiple of 8 (the header is 8 bytes: time, sequence).
    /// </summary>
    public static byte[] Encrypt(byte[] data)
    {
        if (data == null || data.Length % 8 != 0)
        {
            throw new ArgumentException("DesCreator: data length must be a multiple of 8");
        }
        using (DES des = DES.Create())
        {
            des.Key = KeyBytes();
            return des.EncryptEcb(data, PaddingMode.None);
        }
    }

    private static byte[] KeyBytes()
    {
        string key = AppConst.DesKey ?? string.Empty;
        byte[] bytes = Encoding.ASCII.GetBytes(key);
        if (bytes.Length != 8 || Encoding.ASCII.GetString(bytes) != key)
        {
            throw new InvalidOperationException("DesCreator: AppConst.DesKey (GAME_DES_KEY) must be 8 ASCII characters");
        }
        return bytes;
    }
}

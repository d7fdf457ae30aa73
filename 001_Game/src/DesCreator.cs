using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES of the message header: ECB, no padding, key AppConst.DesKey.
/// </summary>
public static class DesCreator
{
    // The header is 8 bytes: time, sequence.
    public static byte[] Encrypt(byte[] data)
    {
        using (DES des = DES.Create())
        {
            des.Key = Encoding.ASCII.GetBytes(AppConst.DesKey);
            return des.EncryptEcb(data, PaddingMode.None);
        }
    }
}

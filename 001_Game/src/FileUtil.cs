using System.IO;

/// <summary>
/// File helpers for the scripts; text is read and written as UTF-8.
/// </summary>
public class FileUtil
{
    public static bool Exists(string path)
    {
        return File.Exists(path);
    }

    public static string ReadAllText(string path)
    {
        return File.ReadAllText(path);
    }

    public static string[] ReadAllLines(string path)
    {
        return File.ReadAllLines(path);
    }

    public static void WriteAllText(string path, string contents)
    {
        File.WriteAllText(path, contents);
    }

    public static void WriteAllBytes(string path, byte[] bytes)
    {
        File.WriteAllBytes(path, bytes);
    }
}

using System.IO;

/// <summary>
/// Directory helpers for the scripts.
/// </summary>
public class DirectoryUtil
{
    public static bool Exists(string path)
    {
        return Directory.Exists(path);
    }

    /// <summary>
    /// Creates the missing folders of the path; an existing one is left as it is.
    /// </summary>
    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// Deletes the folder with everything in it; a missing one is no error.
    /// </summary>
    public static void Delete(string path)
    {
        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }
    }
}

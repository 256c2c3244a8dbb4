using System.IO;

namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Combines paths like Path.Combine, but never throws for characters that Path rejects.
    /// </summary>
    public static class PathSafe
    {
        public static string Combine(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1))
                return path2;
            return path1.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar + path2;
        }
    }
}

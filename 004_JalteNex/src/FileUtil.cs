using System.IO;

namespace JalteNex
{
    /// <summary>
    /// Noms de fichiers
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// Extension du fichier, point compris (".cpeq"), "" sans extension
        /// </summary>
        public static string FileExtension(string fileName)
        {
            return Path.GetExtension(fileName) ?? "";
        }
    }
}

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

        /// <summary>
        /// Fait choisir un fichier d'extension ext (".exe") en partant de path ; "" si l'utilisateur
        /// renonce
        /// </summary>
        public static string SearchFilePath(string path, string ext)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { DefaultExt = ext, Filter = "*" + ext + "|*" + ext };
            if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(Path.GetDirectoryName(path)))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(path);
                dialog.FileName = Path.GetFileName(path);
            }
            return dialog.ShowDialog() == true ? dialog.FileName : "";
        }
    }
}

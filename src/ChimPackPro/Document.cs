using Simulation;
using System.IO;


namespace ChimPackPro
{
    /// <summary>
    /// A simulation exercise that also carries a file's raw bytes in Data, with its extension, so
    /// it can be written back to disk.
    /// </summary>
    public class Document : ExerciceSimulation
    {
        // Extension du document
        private string extension;
        public string Extension { get => extension; set => extension = value; }

        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut de la classes des exercices de simulation.
        /// </summary>
        public Document()
            : base()
        {
        }

        /// <summary>
        /// Constructeur par recopie de la classes des exercices de simulation.
        /// </summary>
        public Document(Document other)
            : base(other)
        {
            // The extension must be copied too, or the copy would save nothing (see SaveOnFile).
            this.Extension = other.Extension;
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Initialise le document à partir d'un fichier
        /// </summary>
        /// <param name="tit">Titre du document</param>
        /// <param name="doss">Dossier du document</param>
        /// <param name="ext">Extension du document</param>
        /// <param name="fileName">Chemin d'accès complet du fichier</param>
        /// <returns>False si échec du chargement</returns>
        public bool Initialise(string tit, string doss, string ext, string fileName)
        {
            bool result = true;
            // These are set before the read, so they stay set even when loading fails and Data is
            // left unchanged.
            this.Titre = tit;
            this.Dossier = doss;
            this.Extension = ext;
            try
            {
               
                // Matched case-sensitively and without a dot: "pdf" takes this branch, "PDF" or
                // ".pdf" falls through.
                if (ext == "pdf")
                {
                    byte[] bytes;
                    using(Stream filestream = new FileStream(fileName, FileMode.Open)){
                         bytes = new byte[filestream.Length];
                        filestream.Read(bytes, 0, bytes.Length);
                    }
                    Data = bytes;
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    int numBytes = (int)fileInfo.Length;
                    using(FileStream fileStream = System.IO.File.Open(fileName, System.IO.FileMode.Open))
                    {
                        BinaryReader br = new BinaryReader(fileStream);
                        Data = br.ReadBytes(numBytes);
                    }
                }
            }
            catch
            {
                // Any exception (missing, locked or unreadable file) is turned into a false result
                // rather than thrown.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sauvegarde le document dans un fichier donné.
        /// </summary>
        public bool SaveOnFile(string filePath)
        {
            bool b = false;
            // The extension chooses the writer; it must match the lowercase, dot-less values given
            // to Initialise.
            if (this.Extension == "pdf")
            {
                b = SavePDF(filePath);
            }
            else if (this.Extension == "jpg" || this.Extension == "png")
            {
                b = SavePicture(filePath);
            }
            // Any other extension writes nothing and returns false.
            return b;
        }

        #endregion
    }
}

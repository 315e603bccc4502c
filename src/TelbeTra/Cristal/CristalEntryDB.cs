using System.Data.OleDb;

using System.Windows;
using Microsoft.Win32;
using TelbeTra;
using TelbeTra.Cristal;
using System.Windows.Threading;

namespace TelbeTra.Cristal {
    /// <summary>
    /// One record serves three uses: a Crystal table row, an exercise (FlagExercice with statement,
    /// answer, info) or a CIF file text, and each constructor fills only its own fields.
    /// </summary>
    public class CristalEntryDB {
        // Données stockées dans la base de données
        public int IDx { get; set; }
        public string Titre { get; set; }
        public string Bac { get; set; }
        public string Formule { get; set; }
        public double Masse { get; set; }
        public double TFusion { get; set; }
        public double Densite { get; set; }
        public string Dossier { get; set; }
        public int TypeStructure { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Gamma { get; set; }
        /// <summary>
        /// NbMotif and NbAjout are stored apart from the Motif and Ajout texts; nothing here checks
        /// that the counts match the texts.
        /// </summary>
        public int NbMotif { get; set; }
        public int NbAjout { get; set; }

        // Stockage textuel des motifs et des ajouts
        public string Motif { get; set; }
        public string Ajout { get; set; }

        // Pour la base des exercices
        public bool FlagExercice { get; set; }
        public string Info { get; set; }
        public string EnonceExercice { get; set; }
        public string ReponseExercice { get; set; }
        
        // Stockage des infos d'un fichier CIF
        public string CIF { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public CristalEntryDB() {
        }

        /// <summary>
        /// Constructeur à partir des valeurs lues dans la Table Crystal
        /// </summary>
        public CristalEntryDB(int id, string titre, string bac, string formule, double masse, double tfus, double densite, string dossier, int typeStructure, 
                            double a, double b, double c, double alpha, double beta, double gamma, int nbMotif, int nbAjout, string motif, string ajout = "") {
            this.IDx = id;
            this.Titre = titre;
            this.Bac = bac;
            this.Formule = formule;
            this.Masse = masse;
            this.TFusion = tfus;
            this.Densite = densite;
            this.Dossier = dossier;
            this.TypeStructure = typeStructure;
            this.A = a;
            this.B = b;
            this.C = c;
            this.Alpha = alpha;
            this.Beta = beta;
            this.Gamma = gamma;
            this.NbMotif = nbMotif;
            this.NbAjout = nbAjout;
            this.Motif = motif;
            // Ajout defaults to "" when the caller passes nothing, so a row without added atoms
            // still holds a non-null text.
            this.Ajout = ajout;
            // A row read from the Crystal table is never an exercise here; the exercise fields
            // start as empty strings rather than null, so text bindings and concatenation see ""
            // until an exercise loader fills them.
            this.FlagExercice = false;
            this.Info = "";
            this.EnonceExercice = "";
            this.ReponseExercice = "";
        } // CristalEntryDB

        /// <summary>
        /// Constructeur à partir d'un fichier cif
        /// </summary>
        /// <param name="id"></param>
        /// <param name="titre"></param>
        /// <param name="dossier"></param>
        /// <param name="cif"></param>
        public CristalEntryDB(int id, string titre, string dossier, string cif) {
            // Only the id, title, folder and CIF text are set here: the other strings stay null,
            // numbers zero and FlagExercice false, so callers reading a CIF entry must not expect
            // the empty strings the table constructor gives.
            this.IDx = id;
            this.Titre = titre;
            this.Dossier = dossier;
            this.CIF = cif;
        } // CristalEntryDB (string)
    } // CristalEntryDB

} // TelbeTra.Cristal

/*
 * Holds the data of the dialog that saves a reaction mechanism as a library entry or as an
 * exercise, on the same pattern as the equilibrium dialog. It keeps its own Mecanisme, fills its
 * fields from it through populate, and writes them back into it whenever Exo is read. Besides the
 * texts it carries the Isotherme and VisualiseVD flags, and every setter marks the data modified.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using ChimPackPro.DataBase;
using Thermo;
using Cinetique;


namespace ChimPackPro
{
    public class DlogCreateExerciceMecanismeViewModel : DlogBaseBibliothequeViewModel
    {

        private Mecanisme exo;
        private String enonce;
        private String solution;
        private String titre;
        private String titreGraphe;
        private bool isotherme;
        private bool visualiseVD;

        public DlogCreateExerciceMecanismeViewModel()
        {
            // common fills the folder and entry lists before Exo loads an empty Mecanisme.
            this.common();
            this.Exo = new Mecanisme();
        }

        protected override void common()
        {

            base.common();

            listeDossiers = new StringCollection { "Isotherme", "Non isotherme" };

            listeEntrees = ChimPackDB.ListeMecanismes;
        }

        private void populate(Mecanisme xo)
        {
            this.Enonce = xo.EnonceExercice;
            this.Solution = xo.ReponseExercice;
            this.Titre = xo.Titre;
            this.TitreGraphe = xo.TitreGraphe;
            this.Isotherme = xo.Isotherme;
            this.VisualiseVD = xo.VisualiseVD;
            // FileName starts as the mechanism's title, and it is what the Exo getter writes back
            // as Titre.
            this.FileName = xo.Titre;
            this.Dossier = xo.Dossier;
        }


        public Mecanisme Exo
        {
            get
            {
                this.exo.Titre = this.FileName;
                this.exo.Dossier = this.Dossier;
                this.exo.TitreGraphe = this.TitreGraphe;
                // Outside exercise mode, statement and answer go back as empty strings; the two
                // flags are always written back.
                this.exo.EnonceExercice = forExercice ? this.Enonce : "";
                this.exo.ReponseExercice = forExercice ? this.Solution : "";
                this.exo.Isotherme = this.Isotherme;
                this.exo.VisualiseVD = this.VisualiseVD;
                return exo;
            }

            set
            {
                this.exo = new Mecanisme(value);
                // _reserve keeps the object that was passed in, not exo, so restaure reloads from
                // the caller's value.
                this._reserve = value;

                // populate goes through the setters, which set Modif; clearing it afterwards
                // leaves the freshly loaded mechanism unmodified.
                this.populate(this.exo);
                this.Modif = false;
            }
        }

        protected override void restaure()
        {
            // Only the fields are reloaded from the reserved Mecanisme; exo itself is left as it
            // is.
            this.populate(_reserve as Mecanisme);

            this.Modif = false;
        }

        public string Enonce
        {
            get { return this.enonce; }
            set
            {
                this.enonce = value;
                this.Modif = true;
                this.RaisePropertyChanged("Enonce");
            }
        }

        public string Solution
        {
            get { return this.solution; }
            set
            {
                this.solution = value;
                this.Modif = true;
                this.RaisePropertyChanged("Solution");
            }
        }

        public string Titre
        {
            get { return this.titre; }
            set
            {
                this.titre = value;
                this.Modif = true;
                this.RaisePropertyChanged("Titre");
            }
        }

        public string TitreGraphe
        {
            get { return this.titreGraphe; }
            set
            {
                this.titreGraphe = value;
                this.Modif = true;
                this.RaisePropertyChanged("TitreGraphe");
            }
        }
        public bool Isotherme
        {
            get { return this.isotherme; }
            set
            {
                this.isotherme = value;
                this.Modif = true;
                this.RaisePropertyChanged("Isotherme");
            }
        }

        public bool VisualiseVD
        {
            get { return this.visualiseVD; }
            set
            {
                this.visualiseVD = value;
                this.Modif = true;
                this.RaisePropertyChanged("VisualiseVD");
            }
        }
    }
}

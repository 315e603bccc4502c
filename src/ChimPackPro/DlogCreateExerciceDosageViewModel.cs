/*
 * Edits the description of a titration before it is saved. Assigning Exo builds a working Dosage
 * from the given one, keeps the given one in _reserve for restaure, fills the fields through
 * populate and clears Modif. Every field setter sets Modif. Reading Exo writes the fields back
 * into that working Dosage, and blanks the exercise-only text and hide flags unless forExercice is
 * set. common supplies the three folder names and the stored titration list.
 */
using System.Collections.Specialized;

namespace ChimPackPro
{
    /// <summary>
    /// Classe DlogCreateExerciceDosageViewModel
    /// MVVM View Model de DlogCreateExerciceDosage.Xaml
    /// </summary>
    public class DlogCreateExerciceDosageViewModel : DlogBaseBibliothequeViewModel
    {
        #region constructeur

        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        public DlogCreateExerciceDosageViewModel()
        {
            // common runs before Exo is assigned, and assigning Exo fills the fields through
            // populate.
            common();
            Exo = new ChimSol.Dosage();
        }

        protected override void common()
        {
            base.common();
            listeDossiers = new StringCollection() { "Dosage acide/base", "Dosage complexation/précipitation", "Dosage rédox" };
            listeEntrees = DataBase.ChimPackDB.ListeDosages;
            // Default only; the dialog constructor overwrites it with its forBibliotheque
            // argument.
            EnregistreInCollection = true;
        }

        /// <summary>
        /// Each assignment goes through a setter, so Modif ends up true; both callers reset it
        /// afterwards.
        /// </summary>
        private void populate(ChimSol.Dosage xo)
        {

            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            CacheConcentrations = xo.CacheConcentration;
            CacheConstantes= xo.CacheConstante;
            CacheBurette = xo.CacheBurette;
            VBecher = xo.VBecher;
            VBurette = xo.VBurette;               
            BecherString = xo.CollectionBecherListe;
            BuretteString = xo.CollectionBuretteListe;

            // FileName starts as the title, and the Exo getter writes FileName (not Titre) back
            // into exo.Titre, so the file name entered becomes the saved title.
            FileName = xo.Titre;
            Dossier = xo.Dossier;

        }
        #endregion

        #region bindings

        ChimSol.Dosage exo;
        /// <summary>
        /// Obtient ou définit le paramètre Exo
        /// </summary>
        public ChimSol.Dosage Exo
        {
            // Returns the same exo instance on every read, updated in place from the current
            // fields.
            get
            {
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe = TitreGraphe;
                // Outside exercise mode the statement and answer are saved empty and the three
                // hide flags false, whatever the fields hold.
                exo.EnonceExercice = forExercice ? Enonce : "";
                exo.ReponseExercice = forExercice ? Solution : "";
                exo.CacheConcentration = forExercice?CacheConcentrations:false;
                exo.CacheConstante = forExercice ? CacheConstantes : false;
                exo.CacheBurette = forExercice ? CacheBurette : false;
                exo.VBecher = VBecher;
                exo.VBurette= VBurette;
                exo.CollectionBecherListe = BecherString;
                exo.CollectionBuretteListe = BuretteString;

                return exo;
            }
            set
            {
                // The getter writes into this new Dosage rather than into value; value itself is
                // kept in _reserve.
                exo = new ChimSol.Dosage(value);
                _reserve = value;
                populate(exo);
                // Cleared after populate, whose setters have all raised Modif.
                Modif = false;
            }
        }

        /// <summary>
        /// Resets the fields to the Dosage last assigned to Exo; exo itself is not rebuilt. The
        /// cast requires _reserve to have been set through the Exo setter.
        /// </summary>
        protected override void restaure()
        {
            populate((ChimSol.Dosage)_reserve);
            Modif = false;
        }


        string enonce;
        /// <summary>
        /// Obtient ou définit le paramètre Enonce
        /// </summary>
        public string Enonce
        {
            get { return enonce; }
            set
            {
                enonce = value;
                Modif = true;
                RaisePropertyChanged("Enonce");
            }
        }

        string solution;
        /// <summary>
        /// Obtient ou définit le paramètre Solution
        /// </summary>
        public string Solution
        {
            get { return solution; }
            set
            {
                solution = value;
                Modif = true;
                RaisePropertyChanged("Solution");
            }
        }


        string titre;
        /// <summary>
        /// Obtient ou définit le paramètre Titre
        /// </summary>
        public string Titre
        {
            get { return titre; }
            set
            {
                titre = value;
                Modif = true;
                RaisePropertyChanged("Titre");
            }
        }

        string titreGraphe;
        /// <summary>
        /// Obtient ou définit le paramètre TitreGraphe
        /// </summary>
        public string TitreGraphe
        {
            get { return titreGraphe; }
            set
            {
                titreGraphe = value;
                Modif = true;
                RaisePropertyChanged("TitreGraphe");
            }
        }

        bool cacheConcentrations;
        /// <summary>
        /// Obtient ou définit le paramètre CacheConcentrations
        /// </summary>
        public bool CacheConcentrations
        {
            get { return cacheConcentrations; }
            set
            {
                cacheConcentrations = value;
                Modif = true;
                RaisePropertyChanged("CacheConcentrations");
            }
        }

        bool cacheConstantes;
        /// <summary>
        /// Obtient ou définit le paramètre CacheConstantes
        /// </summary>
        public bool CacheConstantes
        {
            get { return cacheConstantes; }
            set
            {
                cacheConstantes = value;
                Modif = true;
                RaisePropertyChanged("CacheConstantes");
            }
        }
        bool cacheBurette;
        /// <summary>
        /// Obtient ou définit le paramètre CacheBurette
        /// </summary>
        public bool CacheBurette
        {
            get { return cacheBurette; }
            set
            {
                cacheBurette = value;
                Modif = true;
                RaisePropertyChanged("CacheBurette");
            }
        }
       
        double vBecher;
        /// <summary>
        /// Obtient ou définit le paramètre VBecher
        /// </summary>
        public double VBecher
        {
            get { return vBecher; }
            set
            {
                vBecher = value;
                Modif = true;
                RaisePropertyChanged("VBecher");
            }
        }
        double vBurette;
        /// <summary>
        /// Obtient ou définit le paramètre VBurette
        /// </summary>
        public double VBurette
        {
            get { return vBurette; }
            set
            {
                vBurette = value;
                Modif = true;
                RaisePropertyChanged("VBurette");
            }
        }

        string becherString;
        /// <summary>
        /// Obtient ou définit le paramètre BecherString
        /// </summary>
        public string BecherString
        {
            get { return becherString; }
            set
            {
                becherString = value;
                Modif = true;
                RaisePropertyChanged("BecherString");
            }
        }

        string buretteString;
        /// <summary>
        /// Obtient ou définit le paramètre BuretteString
        /// </summary>
        public string BuretteString
        {
            get { return buretteString; }
            set
            {
                buretteString = value;
                Modif = true;
                RaisePropertyChanged("BuretteString");
            }
        }

        #endregion
    }
}

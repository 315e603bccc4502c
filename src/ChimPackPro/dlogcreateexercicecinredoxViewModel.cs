using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using System.Collections.Specialized;

namespace ChimPackPro
{
    public class DlogCreateExerciceCinRedoxViewModel: DlogBaseBibliothequeViewModel
    {

        ChimSol.EtudeCinRedox exo;
        string enonce;
        string solution;
        string titre;
        string titreGraphe;
        double eMin;
        double eMax;
        double iMin;
        double iMax;

        bool flagSomme;
        bool flagEau;
        string systeme0;
        string systeme1;
        string systeme2;

        int flagDosage;
        string infoDosage;
        /// <summary>
        /// Has no bound property: populate sets it directly, so loading it leaves Modif alone, and
        /// the getter passes it on in exercise mode only.
        /// </summary>
        string cache;
        ChimSol.ETUDE_CINREDOX choixCinRedox;

        /// <summary>
        /// List behind ComboCinRedox, filled in common; it is also reachable as a public field.
        /// </summary>
        public List<ChimSol.ComboBoxItemCinRedox> comboCinRedox;

        /// <summary>
        /// common runs first, and its ComboCinRedox assignment sets Modif; the Exo assignment that
        /// follows resets it to false.
        /// </summary>
        public DlogCreateExerciceCinRedoxViewModel()
        {         
            common();
            Exo = new ChimSol.EtudeCinRedox(); 
        }

        protected override
            void common()
        {
            base.common();

            listeDossiers = new StringCollection() { "IE" , "Dosage" };
            
            listeEntrees = DataBase.ChimPackDB.ListeCinRedox;

            ComboCinRedox = ChimSol.CinRedoxUtil.ComboCinRedox();

        }



        /// <summary>
        /// Every property assigned here goes through a setter that sets Modif, except ChoixCinRedox
        /// and the cache field, so callers reset Modif afterwards; FileName and Titre both take
        /// xo.Titre.
        /// </summary>
        private void populate(ChimSol.EtudeCinRedox xo)
        {
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            FileName = xo.Titre;
            Dossier = xo.Dossier;

            EMin = xo.EMin;
            EMax = xo.EMax;
            IMin = xo.IMin;
            IMax = xo.IMax;

            FlagEau = xo.FlagEau;
            FlagSomme = xo.FlagSomme;
            FlagDosage = xo.FlagDosage;

            Systeme0 = xo.Systeme0;
            Systeme1= xo.Systeme1;
            Systeme2 = xo.Systeme2;
            InfoDosage = xo.InfoDosage;

            cache = xo.Cache;
            ChoixCinRedox = xo.Etude;



        }
        public ChimSol.EtudeCinRedox Exo 
        { 
            // The same exo instance is updated and returned on every read, so an object obtained
            // earlier changes on the next read of Exo; exo exists once the constructor has
            // assigned Exo.
            get 
            {

                // The title comes from FileName; the Titre property is not read.
                exo.Titre = 
                    FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe  = TitreGraphe ;
                // Only the statement, answer and cache depend on exercise mode: outside it they
                // become empty, while the limits, flags, systems, dosage info and study type are
                // written unchanged.
                exo.EnonceExercice = forExercice? this.Enonce  : "";
                exo.ReponseExercice = forExercice ? this.Solution : "";
                
                exo.Cache = forExercice ? this.cache : "";

                exo.EMin = this.EMin;
                exo.EMax = this.EMax;
                exo.IMin = this.IMin;
                exo.IMax = this.IMax;

                exo.FlagEau = this.FlagEau;
                exo.FlagSomme = this.FlagSomme;
                exo.FlagDosage = this.FlagDosage;

                exo.Systeme0 = this.Systeme0;
                exo.Systeme1 = this.Systeme1;
                exo.Systeme2 = this.Systeme2;
                exo.InfoDosage = this.InfoDosage;
                exo.Etude = this.ChoixCinRedox;

                return exo; 
            }
            set
            {
                // exo is a separate instance built from value, while _reserve keeps value itself,
                // so the getter's writes land in exo and restaure can go back to what was given.
                exo = new ChimSol.EtudeCinRedox(value);
                this._reserve = value;
                populate(exo);
                // Reset after populate, whose setters set Modif.
                Modif   = false;
            }
        }      

        protected override
            void restaure()
        {
            // Cancels edits by reloading the study last given to Exo, including the cache field
            // and the study type.
            populate((ChimSol.EtudeCinRedox)this._reserve);
           Modif = false;  
        }

        //-------------------------------------------------------------------------
        //  les proprietes
        //-------------------------------------------------------------------------
        //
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

        public string Solution
        {
            get { return solution ; }
            set
            {
                solution = value;
                Modif = true;
                RaisePropertyChanged("Solution");
            }
        }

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


        
        /// <summary>
        /// Limits are stored as given; nothing here checks that EMin is below EMax or IMin below
        /// IMax.
        /// </summary>
        public  double EMin
        {
            get { return eMin; }
            set
            {
                eMin = value;
                Modif = true;
                RaisePropertyChanged("EMin");
            }
        }


        public double EMax
        {
            get { return eMax; }
            set
            {
                eMax = value;
                Modif = true;
                RaisePropertyChanged("EMax");
            }
        }

        public double IMin
        {
            get { return iMin; }
            set
            {
                iMin = value;
                Modif = true;
                RaisePropertyChanged("IMin");
            }
        }

        public double IMax
        {
            get { return iMax; }
            set
            {
                iMax = value;
                Modif = true;
                RaisePropertyChanged("IMax");
            }
        }

       
        public  bool FlagEau
        {
            get { return flagEau; }
            set
            {
                flagEau = value;
                Modif = true;
                RaisePropertyChanged("FlagEau");
            }
        }

        public bool FlagSomme
        {
            get { return flagSomme; }
            set
            {
                flagSomme = value;
                Modif = true;
                RaisePropertyChanged("FlagSomme");
            }
        }

        /// <summary>
        /// An int copied both ways as is; no range is enforced here.
        /// </summary>
        public  int FlagDosage
        {
            get { return flagDosage; }
            set
            {
                flagDosage = value;
                Modif = true;
                RaisePropertyChanged("FlagDosage");
            }
        }

        public  string Systeme0
        {
            get { return systeme0; }
            set
            {
                systeme0 = value;
                Modif = true;
                RaisePropertyChanged("Systeme0");
            }
        }


        public  string Systeme1
        {
            get { return systeme1; }
            set
            {
                systeme1 = value;
                Modif = true;
                RaisePropertyChanged("Systeme1");
            }
        }

        public  string Systeme2
        {
            get { return systeme2; }
            set
            {
                systeme2 = value;
                Modif = true;
                RaisePropertyChanged("Systeme2");
            }
        }

        public  string InfoDosage
        {
            get { return infoDosage; }
            set
            {
                infoDosage = value;
                Modif = true;
                RaisePropertyChanged("InfoDosage");
            }
        }

        /// <summary>
        /// Assigning this list sets Modif like the other setters, even though it is set up in
        /// common rather than by editing.
        /// </summary>
        public List<ChimSol.ComboBoxItemCinRedox> ComboCinRedox
        {
            get { return comboCinRedox; }
            set
            {
                comboCinRedox = value;
                Modif = true;
                RaisePropertyChanged("ComboCinRedox");
            }
        }

        /// <summary>
        /// Changing the study type raises PropertyChanged but leaves Modif as it was, so choosing
        /// another type alone does not set it.
        /// </summary>
        public ChimSol.ETUDE_CINREDOX ChoixCinRedox
        {
            get { return choixCinRedox; }
            set
            {
                choixCinRedox = value;
                RaisePropertyChanged("ChoixCinRedox");
            }
        }

    }
}

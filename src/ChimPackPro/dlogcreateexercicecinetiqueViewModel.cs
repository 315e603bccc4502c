/*
 * Backs the dialog that saves a kinetic study entry, either as a library entry or as an exercise
 * with a statement, an answer and three hide flags. Assigning Exo stores the given entry in
 * _reserve, copies it into bindable properties through populate and clears Modif, which every
 * setter sets again. Reading Exo builds a new entry from _reserve and overlays the edited values,
 * blanking the exercise fields outside exercise mode. restaure reloads _reserve to cancel edits.
 */
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using System.Collections.Specialized;

namespace ChimPackPro
{
    public class DlogCreateExerciceCinetiqueViewModel: DlogBaseBibliothequeViewModel
    {

        Cinetique.CinetiqueEntry exo;
        string enonce;
        string solution;
        string titre;
        string titreGraphe;
        bool cacheLoiVitesse;
        bool cacheConstantes;
        bool cacheEnergie;

        /// <summary>
        /// common fills the folder and entry lists before the blank entry is assigned, and that
        /// assignment ends with Modif false.
        /// </summary>
        public DlogCreateExerciceCinetiqueViewModel()
        {         
            common();
            Exo = new Cinetique.CinetiqueEntry(); 
        }

        protected override
            void common()
        {
            base.common();

            // Two folders are offered for a kinetic entry.
            listeDossiers = new StringCollection() { "Cinétique formelle"  , "Etude expérimentale" };
            
            listeEntrees = DataBase.ChimPackDB.ListeCinetique;
        }

        /// <summary>
        /// Every assignment here goes through a setter that sets Modif, so callers reset it
        /// afterwards; FileName and Titre both take xo.Titre.
        /// </summary>
        private void populate(Cinetique.CinetiqueEntry xo)
        {
            FileName = xo.Titre;
            Dossier = xo.Dossier;
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            CacheConstantes = xo.CacheConstante;
            CacheLoiVitesse = xo.CacheLoiVitesse;
            CacheEnergie = xo.CacheEnergie;
        }   


        public Cinetique.CinetiqueEntry Exo 
        { 
            get 
            {
                // Each read returns a fresh entry based on the stored original, so fields the
                // dialog does not edit keep their stored values and an entry returned earlier is
                // not changed by later edits.
                exo = new Cinetique.CinetiqueEntry((Cinetique.CinetiqueEntry)this._reserve);
                // The title is taken from FileName; the Titre property is not read here.
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe  = TitreGraphe ;
                // With forExercice false, the statement and answer become empty and all three hide
                // flags false, whatever the dialog holds; for example, CacheEnergie true still
                // yields exo.CacheEnergie false.
                exo.EnonceExercice = forExercice ? this.Enonce : "";
                exo.ReponseExercice = forExercice ? this.Solution : "";
                exo.CacheConstante = forExercice ? this.CacheConstantes : false;
                exo.CacheLoiVitesse = forExercice ? this.CacheLoiVitesse : false;
                exo.CacheEnergie = forExercice ? this.CacheEnergie : false;
                return exo; 
            }
            set
            {
                    exo = new Cinetique.CinetiqueEntry(value);
                // _reserve keeps the caller's object while populate works from the copy.
                this._reserve = value;
                populate(exo);
                Modif   = false;
            }
        }      

        protected override
            void restaure()
        {
            // Cancels edits by reloading the entry last given to Exo.
            populate((Cinetique.CinetiqueEntry)this._reserve);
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

        public bool CacheLoiVitesse
        {
            get { return cacheLoiVitesse; }
            set
            {
                cacheLoiVitesse = value;
                Modif = true;
                RaisePropertyChanged("CacheLoiVitesse");
            }
        }

        public bool CacheEnergie
        {
            get { return cacheEnergie; }
            set
            {
                cacheEnergie = value;
                Modif = true;
                RaisePropertyChanged("CacheEnergie");
            }
        }
    }
}

/*
 * Backs the dialog that saves a kinetic mechanism, either as a plain library entry or as an
 * exercise with a statement, an answer and two hide flags. Assigning Exo keeps the given object in
 * _reserve, copies its values into bindable properties through populate and clears Modif, which
 * every property setter sets again. Reading Exo rebuilds a mechanism from _reserve and overlays
 * the edited values, so fields the dialog does not show come from the original. restaure replays
 * populate from _reserve to drop edits.
 */
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using System.Collections.Specialized;

namespace ChimPackPro
{
    public class DlogCreateExerciceMecanismeViewModel: DlogBaseBibliothequeViewModel
    {

        Cinetique.Mecanisme exo;
        string enonce;
        string solution;
        string titre;
        string titreGraphe;
        bool cacheMecanisme;
        bool cacheConstantes;
        
        /// <summary>
        /// common runs first so the folder and entry lists exist before any mechanism is loaded;
        /// assigning a blank mechanism then fills every property and ends with Modif false.
        /// </summary>
        public DlogCreateExerciceMecanismeViewModel()
        {         
            common();
            Exo = new Cinetique.Mecanisme(); 
        }

        protected override
         void common()
        {
           base.common();

            listeDossiers = new StringCollection() { "Mécanisme"};
    
            listeEntrees = DataBase.ChimPackDB.ListeMecanisme;
        }
        // The ribbon lists Mécanisme and Collection (the exercises' folder), not Personnel or Elève.
        public override void OnLoaded() { if (forExercice) base.OnLoaded(); }
        /// <summary>
        /// Every assignment goes through a setter that sets Modif to true, so callers reset Modif
        /// afterwards; FileName and Titre both take xo.Titre.
        /// </summary>
        private void populate(Cinetique.Mecanisme xo)
        {
            this.FileName = xo.Titre;
            this.Dossier = xo.Dossier;
            this.Enonce = xo.EnonceExercice;          
            this.Solution = xo.ReponseExercice;
            this.Titre = xo.Titre;
            this.TitreGraphe = xo.TitreGraphe;
            CacheConstantes = xo.CacheConstante;
            CacheMecanisme = xo.CacheMecanisme;

        }

        public Cinetique.Mecanisme Exo
        {
            get
            {
                // Each read starts from a new mechanism built from the stored original, so fields
                // not edited here keep their stored values; the cast throws if _reserve holds
                // another type.
                exo = new Cinetique.Mecanisme((Cinetique.Mecanisme)this._reserve);
                // The saved title comes from FileName; the Titre property is not read by this
                // getter.
                exo.Titre = this.FileName;
                exo.Dossier = this.Dossier;
                exo.TitreGraphe = this.TitreGraphe;
                // Outside exercise mode the statement and answer become empty and both hide flags
                // false, whatever the dialog holds; with forExercice false and CacheMecanisme
                // true, for example, the result has CacheMecanisme false.
                exo.EnonceExercice = forExercice? this.Enonce : "";
                exo.ReponseExercice = forExercice ? this.Solution : "";
                exo.CacheConstante = (forExercice)? this.CacheConstantes : false;
                exo.CacheMecanisme = (forExercice) ? this.CacheMecanisme : false;
                return exo; 
            }
            set
            {
                // populate works from this copy while the caller's object itself stays in _reserve
                // for the getter and restaure.
                exo = new Cinetique.Mecanisme(value);
                this._reserve = value;
                populate(exo);
                Modif = false;
            }
        }

        protected override
            void restaure()
            
        {
            // Cancels edits by reloading the mechanism last given to the Exo setter.
            populate((Cinetique.Mecanisme)this._reserve);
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


        public bool CacheMecanisme
        {
            get { return cacheMecanisme; }
            set
            {
                cacheMecanisme = value;
                Modif = true;
                RaisePropertyChanged("CacheMecanisme");
            }
        }
    }
}

/*
 * Base view model for library dialogs; it decides whether and how the current entry can be saved.
 * OnLoaded fills the folder list. Each change to FileName or EnregistreInCollection reruns
 * checkSave, which sets BtnMode and CanSave from those values and the existing entry names in
 * listeEntrees.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using TelbeTra;
using TelbeTra.Geometrie;
using JalteNex;
using Simulation;

using System.Linq;
using GalaSoft.MvvmLight.Messaging;


namespace ChimPackPro
{
    public class DlogBaseBibliothequeViewModel : DlogBaseViewModel
    {

        #region Variables
        protected string fileName;
        protected string dossier;
        protected StringCollection listeDossiers;
        protected StringCollection listeEntrees;
        /// <summary>
        /// Whether saving goes into the library collection rather than to a file.
        /// </summary>
        protected bool enregistreInCollection;
        protected bool forExercice;
        protected bool canSave;
        #endregion
        public DlogBaseBibliothequeViewModel()
        {
        }
        /// <summary>
        /// Fills the folder choices: exercise mode offers only "Collection", otherwise "Personnel"
        /// and "Elève". listeDossiers must already exist before this runs.
        /// </summary>
        public virtual void OnLoaded()
        {
            if (forExercice)
            {
                listeDossiers.Add("Collection");
                return;
            }
            listeDossiers.Add("Personnel");
            listeDossiers.Add("Elève");
        }
        protected virtual void common()
            {
            CanSave = false;
            }
        public string Dossier
            {
            get{ return dossier; }
            set { dossier = value;Modif = true;RaisePropertyChanged("Dossier");}
            }

        public StringCollection ListeDossiers
        {
            get { return listeDossiers; }
            set { listeDossiers = value; RaisePropertyChanged("ListeDossiers"); }
        }
		public bool EnregistreInCollection
        {
            get { return enregistreInCollection ; }
            set { enregistreInCollection = value; checkSave();RaisePropertyChanged("EnregistreInCollection"); }
        }
        public bool ForExercice
        {
            get { return forExercice; }
            set { forExercice = value; RaisePropertyChanged("ForExercice"); }
        }
			
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; checkSave();RaisePropertyChanged("FileName"); }
        }
        /// <summary>
        /// Chooses the save button mode and CanSave. File mode always allows saving, while
        /// collection mode needs a name and either adds a new entry or modifies an existing one.
        /// For example, in collection mode a FileName already in listeEntrees gives
        /// MofifierBibliotheque, with CanSave false in MODE.ELEVE.
        /// </summary>
        protected void checkSave()
            {
            bool save = true;

            if (!EnregistreInCollection)
            {
                save = true;
                BtnMode = BTNMODE.EnregistrerFichier;
            }
            else if (string.IsNullOrEmpty(FileName))
                {
                save = false;
                BtnMode = BTNMODE.Fermer;
                }
            else if (listeEntrees.Contains(FileName))
                {
                // Overwriting an existing library entry is refused in MODE.ELEVE.
                if (Properties.Settings.Default.Mode == MODE.ELEVE)
                    save = false;
                else                    
                    save = true;
                BtnMode = BTNMODE.MofifierBibliotheque;
                }
            else
                {
                save = true;
                BtnMode = BTNMODE.AjouterBibliotheque;
                }
                    
            CanSave = save;
            }

        public bool CanSave
            {
            get { return canSave; }
            set { canSave = value; RaisePropertyChanged("CanSave"); }
            }
        }
}

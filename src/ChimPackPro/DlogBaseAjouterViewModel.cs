/*
 * Backs an "add to library" dialog: it tracks a target folder, a file name and whether the entry
 * goes into a collection, and derives the button mode and CanSave from them. Setting DBTable loads
 * the existing entry names. checkSave reads that list to tell a new entry from one already there.
 * FileName and EnregistreInCollection both re-run checkSave whenever they change.
 */
using ChimSol;
using System;
using System.Collections.Specialized;
using System.Windows;

namespace ChimPackPro
{
    public class DlogBaseAjouterViewModel : DlogBaseViewModel
    {
        protected string fileName;
        protected string dossier;
        protected string dbTable;
        protected StringCollection listeDossiers;
        protected StringCollection listeEntrees;        
        protected bool enregistreInCollection;
        protected bool canSave;

        public DlogBaseAjouterViewModel()
        {
        }

        /// <summary>
        /// Resets the dialog for subclasses: saving is disabled and the entry list is emptied. The
        /// default folder is applied through Dossier, so Modif is raised as well.
        /// </summary>
        protected virtual void common()
        {
            CanSave = false;
            listeEntrees = new StringCollection();

            Dossier = "Personnel";
        }

        public string DBTable
        {
            get { return dbTable; }
            set
            { 
                dbTable = value;
                // A null or empty table name keeps the entry list already loaded.
                if (!String.IsNullOrEmpty(dbTable))
                {
                    listeEntrees = ChimPackPro.DataBase.ChimPackDB.Liste(DBTable);
                }
            }
        }

        public string Dossier
        {
            get { return dossier; }
            set
            {
                dossier = value;
                Modif = true;
                RaisePropertyChanged("Dossier");
            }
        }

        public StringCollection ListeDossiers
        {
            get 
            {
                return listeDossiers;
            }
            set
            {
                listeDossiers = value;
                RaisePropertyChanged("ListeDossiers");
            }
        }

        public bool EnregistreInCollection
        { 
            get { return enregistreInCollection; }
            set 
            { 
                enregistreInCollection = value;
                checkSave();
                RaisePropertyChanged("EnregistreInCollection");
            }
        }
        
        public string FileName
        {
            get { return fileName; }
            set 
            {
                fileName = value;
                checkSave();
                RaisePropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Picks the button mode in priority order. Not storing in a collection means save to file.
        /// Storing with no name disables saving and offers close. A name already listed means
        /// modify, and any other name means add. Example: EnregistreInCollection true and FileName
        /// "abc" absent from listeEntrees give AjouterBibliotheque, with CanSave true.
        /// </summary>
        protected void checkSave()
        {
            bool cs = true;
            if (!EnregistreInCollection)
            {
                cs = true;
                BtnMode = BTNMODE.EnregistrerFichier;
            }
            else if (String.IsNullOrEmpty(FileName))
            {
                cs = false;
                BtnMode = BTNMODE.Fermer;
            }
            else if (listeEntrees.Contains(FileName))
            {
                BtnMode = BTNMODE.MofifierBibliotheque;
            }
            else
            {
                BtnMode = BTNMODE.AjouterBibliotheque;
            }
            CanSave = cs;
        }

        public bool CanSave
        {
            get { return canSave; }
            set 
            {
                canSave = value;
                RaisePropertyChanged("CanSave");
            }
        }
    }

}

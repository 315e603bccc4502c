/*
 * Holds one bindable row of an author, a title and a selection flag. Each setter stores its value
 * and then raises PropertyChanged with the property's name, so a view bound to the row refreshes
 * that column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TelbeTra;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Orbitales;
using System.Data.Odbc;
using System.Windows.Controls.Ribbon;
using TelriTia;

namespace ChimPackPro
{
    public class ADSelectRow:INotifyPropertyChanged
    {
        #region Row binding support

        private string _auteur;

        public string Auteur
        {
            get { return _auteur; }
            set
            {
                _auteur = value;
                // Raised even when the new value equals the old one, so listeners may see repeated
                // notifications.
                NotifyPropertyChanged("Auteur");
            }
        }
              
        private string _titre;

        public string Titre
        {
            get { return _titre; }
            set
            {
                _titre = value;
                NotifyPropertyChanged("Titre");
            }
        }
        /// <summary>
        /// A new row starts unselected until the Select setter runs.
        /// </summary>
        private bool _select = false;
        public bool Select
        {
            get { return _select; }
            set
            {
                _select = value;
                NotifyPropertyChanged("Select");
            }
        }
        #region INotifyPropertyChanged Members


        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and this check skips raising it.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #endregion
    }
}

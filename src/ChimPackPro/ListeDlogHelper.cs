/*
 * Holds two lists for a dialog as WPF dependency properties: a string collection and a list of
 * DataCheck items. Each list also reports replacement through INotifyPropertyChanged. The
 * constructor gives each instance its own empty collections. Assigning a list through its setter
 * stores it and then raises PropertyChanged with the property's name. Changing a list's contents
 * in place raises nothing here.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using Simulation;

namespace ChimPackPro
{
    public class ListeDlogHelper : DependencyObject, INotifyPropertyChanged
    {
        public ListeDlogHelper()
        {
            // A registered default is one object shared by every instance, so a fresh collection
            // is set per instance here; this direct SetValue raises no PropertyChanged.
            SetValue(ListeUtilProperty, new StringCollection());
            SetValue(ListeDataCheckProperty, new List<DataCheck>());
        }

        #region Public Property
        /// <summary>
        /// Each instance receives its own collection in the constructor.
        /// </summary>
        public static DependencyProperty ListeUtilProperty = DependencyProperty.Register("ListeUtil", typeof(StringCollection), typeof(ListeDlogHelper), new PropertyMetadata(new StringCollection()));

        public StringCollection ListeUtil
        {
            get
            {
                return (StringCollection)GetValue(ListeUtilProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeUtilProperty, value);
                    // Raised only after SetValue succeeds; if SetValue throws, the catch below
                    // skips the notification.
                    RaisePropertyChangedEvent("ListeUtil");
                }
                catch (Exception ex) { }
            }
        }

        public static DependencyProperty ListeDataCheckProperty = DependencyProperty.Register("ListeDataCheck", typeof(List<DataCheck>), typeof(ListeDlogHelper), new PropertyMetadata(new List<DataCheck>()));

        public List<DataCheck> ListeDataCheck
        {
            get
            {
                return (List<DataCheck>)GetValue(ListeDataCheckProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDataCheckProperty, value);
                    RaisePropertyChangedEvent("ListeDataCheck");
                }
                catch (Exception ex) { }
            }
        }
        #endregion

        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string PropertyName)
        {
            // A name that ExistProperty does not find, such as a misspelled one, is dropped
            // silently instead of being sent to listeners.
            if (!ExistProperty(PropertyName))
                return;

            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        protected bool ExistProperty(string PropertyName)
        {
            // TypeDescriptor lists this object's public properties, so ListeUtil and
            // ListeDataCheck are found and an unknown name yields null.
            return TypeDescriptor.GetProperties(this)[PropertyName] != null;
        }
        #endregion
    }
}

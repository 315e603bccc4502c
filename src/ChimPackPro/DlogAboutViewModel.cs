/*
 * Supplies the values shown by an about dialog: the application path, the running assembly's
 * version, the licence text, and a status message with a matching colour for each checked
 * component. All values are fixed once in the constructor from Global and the stored application
 * settings. Each setter raises a property-changed notification so bound views pick up the new
 * value.
 */
using TelbeTra;
using JalteNex;
using GalaSoft.MvvmLight;
using System.Windows.Media;

namespace ChimPackPro
{
    public class DlogAboutViewModel : DlogBaseViewModel
    {
        private string cheminApp;
        public string Version { get; private set; }
        public string LicenceString { get; private set; }
        private string messageOpenBabel;
        private string messageDataBase;
        private string messageMopac;

        private Color colorMessageBabel;
        private Color colorMessageMopac;

        #region Constructeur
        public DlogAboutViewModel()
        {
            CheminApp = Global.CheminApp;
            // Reads the version from the executing assembly's metadata, so it has the dotted form
            // 1.0.0.0.
            Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            LicenceString = Global.Licence.ToString();
            // The database status is set to OK without any check.
            MessageDataBase = "OK";
            // Only a stored CheckOpenBabel value of 0 counts as success; any other value gives
            // ERREUR here and red on the next line.
            MessageOpenBabel = ChimPackPro.Properties.Settings.Default.CheckOpenBabel == 0 ? "OK" : "ERREUR";
            ColorMessageBabel = ChimPackPro.Properties.Settings.Default.CheckOpenBabel == 0 ? Colors.Green : Colors.Red;
            // CheckMopac2012 has three outcomes: 0 gives OK, 1 gives Non trouvé and any other
            // value gives ERREUR. The colour set below is green only for 0, so Non trouvé is also
            // shown in red.
            switch (ChimPackPro.Properties.Settings.Default.CheckMopac2012)
            {
                case 0: MessageMopac = "OK"; break;
                case 1: MessageMopac = "Non trouvé"; break;
                default: MessageMopac = "ERREUR"; break;
            }
            ColorMessageMopac = ChimPackPro.Properties.Settings.Default.CheckMopac2012 == 0 ? Colors.Green : Colors.Red;
        }
        #endregion

        public string CheminApp
        {
            get { return cheminApp; }
            set
            {
                cheminApp = value;
                RaisePropertyChanged("CheminApp");
            }
        }

        public string MessageOpenBabel
        {
            get { return messageOpenBabel; }
            set
            {
                messageOpenBabel = value;
                RaisePropertyChanged("MessageOpenBabel");
            }
        }

        public string MessageDataBase
        {
            get { return messageDataBase; }
            set
            {
                messageDataBase = value;
                RaisePropertyChanged("MessageDataBase");
            }
        }

        public string MessageMopac
        {
            get { return messageMopac; }
            set
            {
                messageMopac = value;
                RaisePropertyChanged("MessageMopac");
            }
        }

        public Color ColorMessageBabel
        {
            get { return colorMessageBabel; }
            set
            {
                colorMessageBabel = value;
                RaisePropertyChanged("ColorMessageBabel");
            }
        }

        public Color ColorMessageMopac
        {
            get { return colorMessageMopac; }
            set
            {
                colorMessageMopac = value;
                RaisePropertyChanged("ColorMessageMopac");
            }
        }
    }
}

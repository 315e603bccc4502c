/*
 * Holds the password typed in a dialog and keeps GoodMotPasse true only while the text is
 * non-empty and equals either the normal or the super password from the application settings. Each
 * MotPasse assignment reruns the check before its own change notification.
 */
using GalaSoft.MvvmLight;
using ChimPackPro.Properties;

namespace ChimPackPro
{
    public class DlogAskMotPasseViewModel : DlogBaseViewModel
    {
        #region variables
        private bool goodMotPasse;
        private string motPasse;
        #endregion
        public DlogAskMotPasseViewModel()
        {
            MotPasse = "";
            GoodMotPasse = false;
        }
        #region proprietes
        public bool GoodMotPasse
        {
            get { return goodMotPasse; }
            set { goodMotPasse = value; RaisePropertyChanged("GoodMotPasse"); }
        }
        public string MotPasse
        {
            get { return motPasse; }
            set { motPasse = value; verifie(); RaisePropertyChanged("MotPasse"); }
        }
        void verifie()
        {
            // An empty or null entry never passes, even when a stored password is also empty.
            GoodMotPasse = !string.IsNullOrEmpty(MotPasse) && (MotPasse == Settings.Default.MotPasse || MotPasse == Settings.Default.SuperMotPasse);
        }
        #endregion
    }
}

/*
 * Backs a password-change dialog: typing the old password, the new one and its confirmation sets
 * three flags, and the Save command writes the new password to the application settings only when
 * all three hold. Each text setter reruns its own check, and editing an earlier field clears the
 * flags of later ones, so they must be validated again. The UseMotPasse toggle is persisted as
 * soon as it changes.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

namespace ChimPackPro {
    public class DlogSetMotPasseViewModel: DlogBaseViewModel {



        #region Init
        RelayCommand doSaveImpl;

        public DlogSetMotPasseViewModel() {
            // Assigns the field directly, so loading the stored value neither saves the settings
            // again nor raises a change notification.
            useMotPasse = Properties.Settings.Default.UseMotPasse;
            // No can-execute predicate is given, so Save stays enabled and doSave does the gating
            // itself.
            doSaveImpl = new RelayCommand(doSave);
            }
        #endregion // Init

        #region Command
        public ICommand Save {
            get { return doSaveImpl; }
            }

        private void doSave() {
            // Recomputes the confirmation flag from the current texts first, because checkNew sets
            // GoodVerif to false on every edit of the new password, even when both texts still
            // match.
            verifieNew();
            if (!(GoodOld && GoodNew && GoodVerif)) {
                return;
                }
            Properties.Settings.Default.MotPasse = NewMotPasse;
            Properties.Settings.Default.Save();
            // Clearing through the properties reruns the checks, so setting OldMotPasse to empty
            // makes verifieOld leave GoodOld false.
            reset();
            }

        private void reset() {
            GoodOld = false;
            GoodNew = false;
            GoodVerif = false;
            OldMotPasse = "";
            NewMotPasse = "";
            VerifNewMotPasse = "";
            }
        #endregion // Command

        #region Properties

        private bool useMotPasse;
        public bool UseMotPasse {
            get { return useMotPasse; }
            set {
                useMotPasse = value;
                Properties.Settings.Default.UseMotPasse = useMotPasse;
                Properties.Settings.Default.Save();
                RaisePropertyChanged("UseMotPasse");
                }
            }

        private bool goodOld;
        public bool GoodOld {
            get { return goodOld; }
            set {
                goodOld = value;
                RaisePropertyChanged("GoodOld");
                }
            }
        private bool goodNew;
        public bool GoodNew {
            get { return goodNew; }
            set {
                goodNew = value;
                RaisePropertyChanged("GoodNew");
                }
            }

        private bool goodVerif;
        public bool GoodVerif {
            get { return goodVerif; }
            set {
                goodVerif = value;
                RaisePropertyChanged("GoodVerif");
                }
            }

        private string oldMotPasse;
        public string OldMotPasse {
            get { return oldMotPasse; }
            set {
                oldMotPasse = value;
                verifieOld();
                RaisePropertyChanged("OldMotPasse");
                }
            }

        private string newMotPasse;
        public string NewMotPasse {
            get { return newMotPasse; }
            set {
                newMotPasse = value;
                checkNew();
                RaisePropertyChanged("NewMotPasse");
                }
            }

        private string verifNewMotPasse;
        public string VerifNewMotPasse {
            get { return verifNewMotPasse; }
            set {
                verifNewMotPasse = value;
                verifieNew();
                RaisePropertyChanged("VerifNewMotPasse");
                }
            }

        #endregion // Properties

        #region Méthodes
        private void verifieOld() {
            // The stored SuperMotPasse is also accepted as the old password, and an empty entry
            // never passes.
            GoodOld = !string.IsNullOrEmpty(oldMotPasse) && ((oldMotPasse == Properties.Settings.Default.MotPasse) ||
                                oldMotPasse == Properties.Settings.Default.SuperMotPasse);
            GoodNew = false;
            GoodVerif = false;
            // Going through the setter runs verifieNew, which leaves GoodVerif false because the
            // text is now empty.
            VerifNewMotPasse = "";
            }

        private void checkNew() {
            GoodNew = !string.IsNullOrEmpty(newMotPasse);
            GoodVerif = false;
            }
        private void verifieNew() {
            // Example: new "abc" with confirmation "abc" gives true, while an empty confirmation
            // gives false even if the new password is also empty.
            GoodVerif = !string.IsNullOrEmpty(verifNewMotPasse) && newMotPasse == verifNewMotPasse;
            }


        #endregion // Méthodes
        }
    }

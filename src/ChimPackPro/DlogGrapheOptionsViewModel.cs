/*
 * Backs a dialog that edits a graph's title and its X, Y and YY axes: labels, whether each axis
 * scale is imposed or automatic, and the imposed minimum and maximum. Assigning Info builds a
 * working GrapheInfo and a second one kept in _reserve. It then copies their values into the
 * bindable properties through populate. Each edit goes through a property setter that raises a
 * change notification and sets Modif. Reading Info writes the edited values back into the working
 * GrapheInfo and returns it, and restaure repopulates the properties from _reserve to discard
 * edits.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using EvroZa;

namespace ChimPackPro
{
	public class DlogGrapheOptionsViewModel : DlogBaseViewModel
	{
        #region Commandes

        private RelayCommand doDefautImpl;

        #endregion

        public DlogGrapheOptionsViewModel()
		{
            // Creation des commandes

            doDefautImpl = new RelayCommand(ExecuteDoDefaut);
            
		}

        #region General
        
        /// <summary>
        /// Working copy created by the Info setter and mutated by the Info getter; Info must be
        /// assigned before it is read, or the getter dereferences a null field.
        /// </summary>
        private GrapheInfo info;

        private bool afficheTitre;

        public bool AfficheTitre
        {
            get
            {
                return afficheTitre;
            }
            set
            {
                afficheTitre = value;
                // Every editable setter sets Modif even when the new value equals the old one, so
                // populate leaves Modif true and its callers reset it afterwards.
                Modif = true;
                RaisePropertyChanged("AfficheTitre");
            }
        }

        private string labelTitre;

        public string LabelTitre
        {
            get
            {
                return labelTitre;
            }
            set
            {
                labelTitre = value;
                Modif = true;
                RaisePropertyChanged("LabelTitre");
            }
        }

        private string labelX;

        public string LabelX
        {
            get
            {
                return labelX;
            }
            set
            {
                labelX = value;
                Modif = true;
                RaisePropertyChanged("LabelX");
            }
        }

        private string labelY;

        public string LabelY
        {
            get
            {
                return labelY;
            }
            set
            {
                labelY = value;
                Modif = true;
                RaisePropertyChanged("LabelY");
            }
        }

        private string labelYY;

        public string LabelYY
        {
            get
            {
                return labelYY;
            }
            set
            {
                labelYY = value;
                Modif = true;
                RaisePropertyChanged("LabelYY");
            }
        }

        /// <summary>
        /// True stores ECHELLE.IMPOSE with the MinX/MaxX bounds when Info is read; false stores
        /// ECHELLE.AUTOMATIQUE.
        /// </summary>
        private bool imposeEchelleX;

        public bool ImposeEchelleX
        {
            get
            {
                return imposeEchelleX;
            }
            set
            {
                imposeEchelleX = value;
                Modif = true;
                RaisePropertyChanged("ImposeEchelleX");
            }
        }

        private bool imposeEchelleY;

        public bool ImposeEchelleY
        {
            get
            {
                return imposeEchelleY;
            }
            set
            {
                imposeEchelleY = value;
                Modif = true;
                RaisePropertyChanged("ImposeEchelleY");
            }
        }

        private bool imposeEchelleYY;

        public bool ImposeEchelleYY
        {
            get
            {
                return imposeEchelleYY;
            }
            set
            {
                imposeEchelleYY = value;
                Modif = true;
                RaisePropertyChanged("ImposeEchelleYY");
            }
        }

        /// <summary>
        /// Loaded from the axis scale parameters whatever the scale mode, but written back only
        /// while ImposeEchelleX is true.
        /// </summary>
        private double minX;

        public double MinX
        {
            get
            {
                return minX;
            }
            set
            {
                minX = value;
                Modif = true;
                RaisePropertyChanged("MinX");
            }
        }

        private double minY;

        public double MinY
        {
            get
            {
                return minY;
            }
            set
            {
                minY = value;
                Modif = true;
                RaisePropertyChanged("MinY");
            }
        }

        private double minYY;

        public double MinYY
        {
            get
            {
                return minYY;
            }
            set
            {
                minYY = value;
                Modif = true;
                RaisePropertyChanged("MinYY");
            }
        }

        private double maxX;

        public double MaxX
        {
            get
            {
                return maxX;
            }
            set
            {
                maxX = value;
                Modif = true;
                RaisePropertyChanged("MaxX");
            }
        }

        private double maxY;

        public double MaxY
        {
            get
            {
                return maxY;
            }
            set
            {
                maxY = value;
                Modif = true;
                RaisePropertyChanged("MaxY");
            }
        }

        private double maxYY;

        public double MaxYY
        {
            get
            {
                return maxYY;
            }
            set
            {
                maxYY = value;
                Modif = true;
                RaisePropertyChanged("MaxYY");
            }
        }

        /// <summary>
        /// Mirrors whether the Y axis is visible; unlike the edited values, its setter leaves Modif
        /// alone, and it decides whether Info writes the Y axis fields back.
        /// </summary>
        public bool possedeY;

        public bool PossedeY
        {
            get
            {
                return possedeY;
            }
            set
            {
                possedeY = value;
                RaisePropertyChanged("PossedeY");
            }
        }

        public bool possedeYY;

        public bool PossedeYY
        {
            get
            {
                return possedeYY;
            }
            set
            {
                possedeYY = value;
                RaisePropertyChanged("PossedeYY");
            }
        }

        /// <summary>
        /// Copies a GrapheInfo into the properties through their setters, so each one raises a
        /// notification; the scale flag is true only for ECHELLE.IMPOSE, any other mode gives
        /// false, and Min/Max are copied in both cases.
        /// </summary>
        private void populate(GrapheInfo inf) {

            AfficheTitre = inf.TitreInfo.Visible;
            LabelTitre = inf.TitreInfo.Label;
            LabelX = inf.AxeInfoX.Label;
            ImposeEchelleX = inf.AxeInfoX.EchelleParam.Echelle == ECHELLE.IMPOSE;
            MinX = inf.AxeInfoX.EchelleParam.Min;
            MaxX = inf.AxeInfoX.EchelleParam.Max;
            PossedeY = inf.AxeInfoY.Visible;
            LabelY = inf.AxeInfoY.Label;
            ImposeEchelleY = inf.AxeInfoY.EchelleParam.Echelle == ECHELLE.IMPOSE;
            MinY = inf.AxeInfoY.EchelleParam.Min;
            MaxY = inf.AxeInfoY.EchelleParam.Max;
            PossedeYY = inf.AxeInfoYY.Visible;
            LabelYY = inf.AxeInfoYY.Label;
            ImposeEchelleYY = inf.AxeInfoYY.EchelleParam.Echelle == ECHELLE.IMPOSE;
            MinYY = inf.AxeInfoYY.EchelleParam.Min;
            MaxYY = inf.AxeInfoYY.EchelleParam.Max;
        }

        /// <summary>
        /// Reading returns the same working instance each time, after overwriting it with the
        /// current property values; writing replaces both the working copy and the reserve used by
        /// restaure, and clears Modif.
        /// </summary>
        public GrapheInfo Info
        {
            get
            {
                // The title, including its visibility, is always written back, whereas the Y and
                // YY axes depend on PossedeY and PossedeYY.
                info.TitreInfo.Visible = AfficheTitre;
                info.TitreInfo.Label = LabelTitre;

                info.AxeInfoX.Label = LabelX;
                // For example, ImposeEchelleX true with MinX 0 and MaxX 100 stores IMPOSE with 0
                // and 100; false stores AUTOMATIQUE and leaves the Min/Max already in info
                // untouched.
                info.AxeInfoX.EchelleParam.Echelle = ImposeEchelleX ? ECHELLE.IMPOSE : ECHELLE.AUTOMATIQUE;
                if (ImposeEchelleX)
                {
                    info.AxeInfoX.EchelleParam.Min = MinX;
                    info.AxeInfoX.EchelleParam.Max = MaxX;
                }
                // Only the label and scale of a visible axis are written; the axis Visible flag is
                // read by populate but never written here.
                if (PossedeY)
                {
                    info.AxeInfoY.Label = LabelY;
                    info.AxeInfoY.EchelleParam.Echelle = ImposeEchelleY ? ECHELLE.IMPOSE : ECHELLE.AUTOMATIQUE;
                    if (ImposeEchelleY)
                    {
                        info.AxeInfoY.EchelleParam.Min = MinY;
                        info.AxeInfoY.EchelleParam.Max = MaxY;
                    }
                }
                if (PossedeYY)
                {
                    info.AxeInfoYY.Label = LabelYY;
                    info.AxeInfoYY.EchelleParam.Echelle = ImposeEchelleYY ? ECHELLE.IMPOSE : ECHELLE.AUTOMATIQUE;
                    if (ImposeEchelleYY)
                    {
                        info.AxeInfoYY.EchelleParam.Min = MinYY;
                        info.AxeInfoYY.EchelleParam.Max = MaxYY;
                    }
                }
                return info;
            }
            set
            {
                // info and _reserve are two distinct GrapheInfo objects built from value, so
                // restaure has its own source for the original values.
                info = new GrapheInfo(value);
                populate(info);
                _reserve = new GrapheInfo(value);
                // Cleared last because populate went through setters that set Modif.
                Modif = false;
            }
        }

        /// <summary>
        /// Discards edits by reloading the properties from _reserve, then clears the Modif flag
        /// that populate's setters raised; info itself is refreshed again on the next Info read.
        /// </summary>
        protected override void restaure()
        {
            populate((GrapheInfo)_reserve);
            Modif = false;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Exposes the RelayCommand created in the constructor, which runs ExecuteDoDefaut.
        /// </summary>
        public ICommand DoDefaut
        {
            get
            {
                return doDefautImpl;
            }
        }

        private void ExecuteDoDefaut()
        {
        }

		#endregion

    }
}

/*
 * Edits the three integer fields and the two double fields of an OutilMassifInfo for a dialog.
 * Setting OutilInfo keeps the given object as _reserve, works on a new OutilMassifInfo built from
 * it, and copies its fields into the bindable properties. Reading OutilInfo writes the properties
 * back into that working object and returns it. restaure reloads the properties from _reserve and
 * clears Modif.
 */
using EvroZa;

namespace ChimPackPro
{
    public class DlogOutilMassifViewModel : DlogBaseViewModel
    {
        private OutilMassifInfo outilInfo;

        private int nbH;
        private int nbCouplage;
        private int nbSousCouplage;

        private double jAB;
        private double jAX;
        
        public DlogOutilMassifViewModel()
        {
            outilInfo = new OutilMassifInfo();
        }

        public DlogOutilMassifViewModel(OutilMassifInfo info)
        {
            // Only the working object is built here; the properties keep their zero defaults until
            // OutilInfo is assigned.
            outilInfo = new OutilMassifInfo(info);
        }

        public bool PourModif { private get; set; }

        public OutilMassifInfo OutilInfo
        {
            get
            {
                outilInfo.NbH = NbH;
                outilInfo.NbCouplage = NbCouplage;
                outilInfo.NbSousCouplage = NbSousCouplage;

                outilInfo.JAB = JAB;
                outilInfo.JAX = JAX;

                return outilInfo;
            }
            set
            {
                outilInfo = new OutilMassifInfo(value);
                _reserve = value;

                NbH = outilInfo.NbH;
                NbCouplage = outilInfo.NbCouplage;
                NbSousCouplage = outilInfo.NbSousCouplage;

                JAB = outilInfo.JAB;
                JAX = outilInfo.JAX;

                // Reset last, because the count setters above set Modif whenever a value differs.
                Modif = false;
            }
        }

        protected override void restaure()
        {
            NbH = ((OutilMassifInfo)_reserve).NbH;
            NbCouplage = ((OutilMassifInfo)_reserve).NbCouplage;
            NbSousCouplage = ((OutilMassifInfo)_reserve).NbSousCouplage;

            JAB = ((OutilMassifInfo)_reserve).JAB;
            JAX = ((OutilMassifInfo)_reserve).JAX;

            Modif = false;
        }

        public int NbH
        {
            get
            {
                return nbH;
            }
            set
            {
                // Equal values are ignored, so neither Modif nor a notification changes.
                if (nbH != value)
                {
                    nbH = value;
                    Modif = true;
                    RaisePropertyChanged("NbH");
                }
            }
        }
        public int NbCouplage
        {
            get
            {
                return nbCouplage;
            }
            set
            {
                if (nbCouplage != value)
                {
                    nbCouplage = value;
                    Modif = true;
                    RaisePropertyChanged("NbCouplage");
                }
            }
        }
        
        public int NbSousCouplage
        {
            get
            {
                return nbSousCouplage;
            }
            set
            {                
                if (nbSousCouplage != value)
                {
                    nbSousCouplage = value;
                    Modif = true;
                    RaisePropertyChanged("NbSousCouplage");
                }
            }
        }

        /// <summary>
        /// JAB and JAX notify on every assignment but leave Modif as it is, so changing only them
        /// does not mark the dialog modified.
        /// </summary>
        public double JAB
        {
            get
            {
                return jAB;
            }
            set
            {
                jAB = value;
                RaisePropertyChanged("JAB");

            }
        }

        public double JAX
        {
            get
            {
                return jAX;
            }
            set
            {
                jAX = value;
                RaisePropertyChanged("JAX");
            }
        }
    }
}

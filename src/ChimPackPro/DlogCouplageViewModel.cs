/*
 * Simulates an NMR multiplet for the coupling dialog and draws it. The inputs are spectrometer
 * frequency, reference shift, proton counts and coupling constants. Each input setter (Frequence,
 * DeltaRef, NbB, NbM, NbX, JAB, JAM, JAX, TabCouplage) stores its value, refreshes its display
 * label and calls update. update models one coupling set on tab 0 or an M/X pair on tab 1, runs
 * the simulation, and hands the result and a marker tool to the graph view model. The constructor
 * assigns its start values while initDone is false, so those setters return before touching the
 * simulation object, then runs one update itself. JAM also caps JAX and publishes that cap as
 * JAXMax.
 */
using System.Drawing;
using System.Windows;

namespace ChimPackPro
{
    /// <summary>
    /// Classe DlogCouplageViewModel
    /// MVVM View Model de DlogCouplage.Xaml
    /// </summary>
    public class DlogCouplageViewModel : DlogBaseViewModel
    {
        #region constructeur

        /// <summary>
        /// Spectrum object reused by every update; it stays null until the constructor has finished
        /// assigning the start values.
        /// </summary>
        Spectrosopie.SpectreRMNEntryDB simulationGraphe;

        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        public DlogCouplageViewModel()
        {

            //simulation graphe
            GrapheVM = new EvroZa.GrapheRMNCouplageViewModel("GrapheCouplage");
            // Keeps the setters below from running update, which would otherwise call into
            // simulationGraphe while it is still null.
            initDone = false;
            DeltaRef = 5;
            Frequence = 100;
            NbB = 1;
            JAB = 10;
            NbM = 1;
            NbX = 1;
            // JAM is set before JAX, so the JAM setter's clamp sees JAX still at 0 and leaves it
            // alone; JAX = 6 then stays under the cap of 10.
            JAM = 10;
            JAX = 6;
            // From here on, each input setter triggers a full simulation.
            initDone = true;
            simulationGraphe = new Spectrosopie.SpectreRMNEntryDB(Spectrosopie.TYPE_SPECTRE.RMN, Spectrosopie.ORIGINE_SPECTRE.TABLEAU, Spectrosopie.FORMAT_SPECTRE.INBROWSER2, "", "", "", "", 200, "");
            // First real simulation, with tabCouplage still 0: one B proton, J = 10 Hz, at 5 ppm
            // on a 100 MHz spectrometer.
            update();
        }
        #endregion

        #region Fields

        bool showAB;
        double frequence;
        double deltaRef;
        int nbB;
        int nbM;
        int nbX;
        double jAB;
        double jAM;
        double jAX;
        /// <summary>
        /// Upper limit offered to the view for JAX; the JAM setter keeps it equal to JAM.
        /// </summary>
        double jAXMax;
        bool initDone;
        /// <summary>
        /// Selects the model used by update: 0 for coupling with B protons, 1 for the M/X pair; any
        /// other value makes no Modelise call.
        /// </summary>
        int tabCouplage;
        string labelFrequence;
        string labelNbB;
        string labelJAB;
        string labelNbM;
        string labelJAM;
        string labelNbX;
        string labelJAX;
        #endregion

        #region Methodes


        /// <summary>
        /// Rebuilds the model from the current fields, simulates it, and replaces the graph and its
        /// marker; the graph is left untouched when the simulation reports failure.
        /// </summary>
        private void update()
        {
         
            if (!initDone) { return; }
            // Describes the multiplet to the marker tool; it always represents one proton (NbH =
            // 1).
            EvroZa.OutilMassifInfo info = new EvroZa.OutilMassifInfo();
            info.NbH = 1;
            info.Frequence = frequence;
            switch (tabCouplage)
            {
                case 0: simulationGraphe.Modelise(frequence, deltaRef, nbB, jAB);
                    // On the single-coupling tab the sub-coupling is zeroed, so the marker shows
                    // only the A-B splitting.
                    info.NbCouplage = nbB;info.JAB = jAB; info.NbSousCouplage = 0; info.JAX = 0;
                    break;
                case 1: simulationGraphe.Modelise(frequence, deltaRef, nbM, jAM, nbX, jAX);
                    // M protons take the main-coupling slot (JAB) and X protons the sub-coupling
                    // slot.
                    info.NbCouplage = nbM; info.JAB = jAM; info.NbSousCouplage = nbX; info.JAX = jAX;
                    break;
            }
                     
            ////obtention du graphique
            if (simulationGraphe.Simuler().Item1)
            {
                simulationGraphe.Resultats.Traitement(Simulation.TRAITEMENT.RMN);
                // The x axis carries the shift negated, giving a window one unit wide around the
                // signal: DeltaRef 5 gives -5.5 to -4.5.
                simulationGraphe.Resultats.ImposeSurX(-DeltaRef - 0.5, -DeltaRef + 0.5);
                simulationGraphe.Resultats.ImposeSurY(0, 1);

                // Cleared first so the graph never holds more than the one marker added below.
                GrapheVM.Constructions.OutilMassifs.Clear();

                // Marker anchored at the signal centre (-deltaRef) and at the top of the 0 to 1 y
                // window.
                EvroZa.OutilMassif outil = new EvroZa.OutilMassif(true, new System.Windows.Point(-deltaRef, 1), 1, 1);
                outil.UpdateWith(info);
                GrapheVM.Constructions.OutilMassifs.Add(outil);


                GrapheVM.MiseAJour(simulationGraphe.Resultats, null, true);
            }
          


        }
        #endregion

        #region bindings

        /// <summary>
        /// Obtient le View Model du graphe à insérer avec un binding
        /// </summary>
        public EvroZa.GrapheRMNCouplageViewModel GrapheVM { get; set; }

        /// <summary>
        /// Obtient ou définit le paramètre ShowAB
        /// </summary>
        public bool ShowAB
        {
            get { return showAB; }
            set
            {
                showAB = value;
                RaisePropertyChanged("ShowAB");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre Frequence
        /// </summary>
        public double Frequence
        {
            get { return frequence; }
            set
            {
                frequence = value;
                // Format "0" rounds to whole MHz, so 100 gives "Frequence du spectro : 100 MHz".
                LabelFrequence = "Frequence du spectro : " + frequence.ToString("0") + " MHz";
                // The label is updated before the simulation, and the property change is raised
                // only after the graph is refreshed.
                update();
                RaisePropertyChanged("Frequence");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre DeltaRef
        /// </summary>
        public double DeltaRef
        {
            get { return deltaRef; }
            set
            {
                deltaRef = value;
                update();
                RaisePropertyChanged("DeltaRef");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre NbB
        /// </summary>
        public int NbB
        {
            get { return nbB; }
            set
            {
                nbB = value;
                string txt = "";
                switch (nbB)
                {
                    case 0: txt = "Aucun proton B couplé"; break;
                    case 1: txt = "1 proton B couplé"; break;
                    // Covers two or more protons, and any negative count that reaches the setter.
                    default: txt = nbB.ToString() + " protons B couplés"; break;
                }
                LabelNbB = txt;
                // Assigned through the property so the binding hears the change; it is true only
                // when at least one B proton is coupled.
                ShowAB = (NbB > 0);
              
                update();
                RaisePropertyChanged("NbB");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre NbM
        /// </summary>
        public int NbM
        {
            get { return nbM; }
            set
            {
                nbM = value;
                string txt = "";
                switch (nbM)
                {
                    case 0: txt = "Aucun proton M couplé"; break;
                    case 1: txt = "1 proton M couplé"; break;
                    default: txt = nbM.ToString() + " protons M couplés"; break;
                }
                LabelNbM = txt;
                update();
                RaisePropertyChanged("NbM");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre NbX
        /// </summary>
        public int NbX
        {
            get { return nbX; }
            set
            {
                nbX = value;
                string txt = "";
                switch (nbX)
                {
                    case 0: txt = "Aucun proton X couplé"; break;
                    case 1: txt = "1 proton X couplé"; break;
                    default: txt = nbX.ToString() + " protons X couplés"; break;
                }
                LabelNbX = txt;
                update();
                RaisePropertyChanged("NbX");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre JAB
        /// </summary>
        public double JAB
        {
            get { return jAB; }
            set
            {
                jAB = value;
                // Format ".0" keeps one decimal with no forced leading zero: 10 gives "10.0", 0.5
                // gives ".5".
                LabelJAB = "J(A-B) = " + JAB.ToString(".0") + " Hz";
                update();
                RaisePropertyChanged("JAB");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre JAM
        /// </summary>
        public double JAM
        {
            get { return jAM; }
            set
            {
                jAM = value;
                // JAXMax follows JAM, and JAX is clamped through its own setter so its label and
                // simulation refresh too. For example, with JAX 6, setting JAM to 4 makes JAX 4,
                // and that inner update already uses the new jAM.
                JAXMax = JAM;
                if(JAX>JAM)
                {
                    JAX = JAM;
                }
                LabelJAM = "J(A-M) = " + JAM.ToString(".0") + " Hz";
                update();
                RaisePropertyChanged("JAM");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre JAX
        /// </summary>
        public double JAX
        {
            get { return jAX; }
            set
            {
                jAX = value;
                LabelJAX = "J(A-X) = " + JAX.ToString(".0") + " Hz";
                update();
                RaisePropertyChanged("JAX");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre JAXMax
        /// </summary>
        public double JAXMax
        {
            get { return jAXMax; }
            set
            {
                jAXMax = value;
                RaisePropertyChanged("JAXMax");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelFrequence
        /// </summary>
        public string LabelFrequence
        {
            get { return labelFrequence; }
            set
            {
                labelFrequence = value;
                RaisePropertyChanged("LabelFrequence");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelNbB
        /// </summary>
        public string LabelNbB
        {
            get { return labelNbB; }
            set
            {
                labelNbB = value;
                RaisePropertyChanged("LabelNbB");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelNbM
        /// </summary>
        public string LabelNbM
        {
            get { return labelNbM; }
            set
            {
                labelNbM = value;
                RaisePropertyChanged("LabelNbM");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelNbX
        /// </summary>
        public string LabelNbX
        {
            get { return labelNbX; }
            set
            {
                labelNbX = value;
                RaisePropertyChanged("LabelNbX");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelJAB
        /// </summary>
        public string LabelJAB
        {
            get { return labelJAB; }
            set
            {
                labelJAB = value;
                RaisePropertyChanged("LabelJAB");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelJAM
        /// </summary>
        public string LabelJAM
        {
            get { return labelJAM; }
            set
            {
                labelJAM = value;
                RaisePropertyChanged("LabelJAM");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre LabelJAX
        /// </summary>
        public string LabelJAX
        {
            get { return labelJAX; }
            set
            {
                labelJAX = value;
                RaisePropertyChanged("LabelJAX");
            }
        }

        /// <summary>
        /// Obtient ou définit le paramètre TabCouplage
        /// </summary>
        public int TabCouplage
        {
            get { return tabCouplage; }
            set
            {
                tabCouplage = value;
                // Changing the tab switches models, so the spectrum is simulated again.
                update();
                RaisePropertyChanged("TabCouplage");
            }
        }

        #endregion
    }
}

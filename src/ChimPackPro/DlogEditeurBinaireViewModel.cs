/*
 * Backs a WPF dialog that defines a two-component phase diagram, held in a Binaire record and
 * drawn by a Graphe2DViewModel. Data move in two directions: miseAJourSimulation copies a loaded
 * record into the form fields and picks the tab from the record's origin, while Finalise reads the
 * Tab value and writes that tab's inputs back into the binaire field, simulating and redrawing on
 * tabs 0 and 1 when the inputs allow it. The TypeBinaire setter turns the chosen diagram type into
 * mode flags that Finalise and miseAJourLabels read, so the type has to be set before those run.
 * Database pickers for UNIFAC compounds, azeotrope pairs and pure compounds fill the form fields,
 * and a FactSage .fig import fills the record directly.
 */
using EvroZa;
using JalteNex;
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Simulation;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Thermo;
using ThermoUtil = Thermo.ThermoUtil;

namespace ChimPackPro
{
    /// <summary>
    /// The Tab value from the base class decides which inputs Finalise uses and is set back by
    /// miseAJourSimulation when a record is loaded, so both methods must agree on the tab numbering
    /// 0 to 4.
    /// </summary>
    public class DlogEditeurBinaireViewModel : DlogEditeurGrapheBaseViewModel
    {
        /// <summary>
        /// The record being edited. The Binaire setter fills it, and Finalise and the FactSage
        /// import write into it directly rather than through a new instance.
        /// </summary>
        private Binaire binaire;
        /// <summary>
        /// Hold the raw picker choices; the MoleculeUnifac1 and MoleculeUnifac2 properties receive
        /// the same value and are what Finalise reads.
        /// </summary>
        private string selectedMoleculeUnifac1;
        private string selectedMoleculeUnifac2;
        /// <summary>
        /// Last pure compound records fetched by the SelectedCorpsPurA and SelectedCorpsPurB
        /// setters; only their mass, vaporisation enthalpy and boiling point are copied into the
        /// form.
        /// </summary>
        private CorpsPur corpsPurA;
        private CorpsPur corpsPurB;

        private RelayCommand importerFichierFactSageImpl;
        private RelayCommand simulerImpl;

        /// <summary>
        /// Groups the record lists read from ChimPackDB for the "TableBinaire" table; they are read
        /// once, in the constructor.
        /// </summary>
        public ListeHelper ListeHelper { get; set; }
        public DlogEditeurBinaireViewModel() : base()
        {

            // The identifier is an argument of the Graphe2DViewModel built below, so it has to be
            // assigned first.
            GrapheIdentifier = "EditeurDiagrammeBinaire";

            Simulation = new Binaire();

            // The abscissa scale is given with Min 0 and Max 1, the range of a fraction of B, and
            // the ordinate starts at 0 to 100 in degrees Celsius, the same unit as the form's
            // temperature fields.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Diagramme binaire", "xB", new EchelleParam() { Echelle = ECHELLE.IMPOSE, Min = 0, Max = 1 },
                        "Température (°C)", new EchelleParam(0, 100), GRANDEUR_AXE_YY.ECHO, "", null);

            // remplissage combox liste de composés Unifac
            listeMoleculesUnifac = ChimPackDB.ListeCorpsPurUnifac();
            // Written to the field, not the property, so no change notification is raised while
            // the view model is still being built; Finalise on tab 1 therefore uses the modified
            // UNIFAC variant until the user changes it.
            modifiedUnifac = true;

            listeMoleculesAzeotropeA = ChimPackDB.ListeMoleculesAzeotrope();
            // Neither azeotrope side counts as in use, and the B list stays null, until a molecule
            // is chosen through SelectedMoleculeAzeotropeA.
            UseAzA = false; UseAzB = false;

            listeCorpsPur = ChimPackDB.ListeCorpsPurUnifac();

            // Goes through the setter so the mode flags, the brush and the labels all get a first
            // value; FlagMolaire, set just after, rebuilds the labels again.
            TypeBinaire = BINAIRE.LGI;

            FlagMolaire = true;

            P = 1;
            // The count is written to the field, so the two lists are filled by hand here: one
            // defined compound and two eutectics. NbComposeDef later adds or removes one entry of
            // each per step, so the eutectic list stays one entry longer than the compound list,
            // for example 2 compounds and 3 eutectics.
            nbComposeDef = 1;
            composeDefListe = new ObservableCollection<ItemComposeDef>();
            composeDefListe.Add(new ItemComposeDef("?", 0.5, 100, 0));
            eutectiqueDefListe = new ObservableCollection<ItemEutectiqueDef>();
            eutectiqueDefListe.Add(new ItemEutectiqueDef(0.25, 50)); eutectiqueDefListe.Add(new ItemEutectiqueDef(0.75, 50));

            RealPb = false;
            NameGauche = "A"; NameDroite = "B";

            // YMin and YMax are read again by Finalise on tab 2, where they become the AXE_Y entry
            // of the compiled construction.
            XMin = 0; XMax = 1; YMin = 0; YMax = 100; YLabel = "Température (°C)"; XLabel = "Fraction molaire en B";

            importerFichierFactSageImpl = new RelayCommand(executeImporterFichierFactSage);

            // The update override of this class has an empty body, so this call and the ones from
            // the FlagMolaire, NameGauche and NameDroite setters do nothing at this level.
            update();

            ListeHelper = new ListeHelper();
            ListeHelper.ListeBinaireLiquideVapeur = ChimPackDB.ListeBinaireLiquideVapeur;
            ListeHelper.ListeBinaireSolideLiquide = ChimPackDB.ListeBinaireSolideLiquide;
            ListeHelper.ListeBinaireComplexe = ChimPackDB.ListeBinaireComplexe;
            ListeHelper.ListeCollection = ChimPackDB.GetListeCollection("TableBinaire");
            ListeHelper.ListePersonnel = ChimPackDB.GetListePersonnel("TableBinaire");
            ListeHelper.ListeEleve = ChimPackDB.GetListeEleve("TableBinaire");
        }

        public Binaire Binaire
        {
            get => binaire;
            // Builds a new Binaire from the value instead of keeping the caller's reference, and a
            // null value gives an empty Binaire. The second instance in _reserve is what restaure
            // later sends out, and Modif is cleared because a freshly loaded record has no pending
            // edits.
            set
            {
                binaire = (value == null) ? new Binaire() : new Binaire(value);
                _reserve = new Binaire(value);
                Modif = false;
            }
        }

        /// <summary>
        /// Bound to the import action; runs executeImporterFichierFactSage.
        /// </summary>
        public ICommand ImporterFichierFactSage => importerFichierFactSageImpl;
        protected override void update()
        {
        }
        /// <summary>
        /// Reads a .fig file chosen by the user, parses it with FactSageParser and, on success,
        /// marks the record as coming from a FactSage file, simulates it and redraws the graph. A
        /// parse failure shows the parser's message, an empty file shows its own message, and any
        /// exception in the try block shows a generic reading error instead of propagating.
        /// </summary>
        private void executeImporterFichierFactSage()
        {
            Simulation.Precision = -1;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".fig";
            openFileDialog.Filter = "Fichier Fact (.fig)|*.fig";
            // ShowDialog returns a nullable bool; only an explicit true continues, so cancelling
            // or closing the dialog leaves everything as it was.
            bool? result = openFileDialog.ShowDialog();
            if (result == true)
            {
                string path = openFileDialog.FileName;
                try
                {
                    String input = "";
                    // The using block closes the reader before parsing starts, so the file is not
                    // held open while message boxes are shown.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
                    {
                        input = sr.ReadToEnd();
                    }
                    if (!String.IsNullOrEmpty(input))
                    {
                        // Instantiate a new code parser object
                        var parser = new FactSageParser();

                        // Parse the input
                        var parseResult = parser.Parse(input);

                        // Item1 is the success flag, Item2 the error text shown on failure and
                        // Item3 the parsed data handed to FactSageRec.
                        if (parseResult.Item1)
                        {
                            Binaire.OrigineSimulation = ORIGINE_SIMULATION.FICHIER;
                            Binaire.FormatData = FORMAT_DATA.FACTSAGE;
                            Binaire.FactSageRec = new FactSageRec(parseResult.Item3);

                            // Simulation runs only after origin, format and FactSageRec are
                            // assigned, so Simuler works from the imported data.
                            Binaire.Simuler();
                            Graphe2DVM.MiseAJour(Binaire.Resultats, null, true);

                        }
                        else
                        {
                            MessageBox.Show("Erreur dans l'interprétation du fichier : " + path + "\n" + parseResult.Item2);
                        }
                    }
                    else
                        MessageBox.Show("Le fichier : " + path + " semble vide (ou corrompu) !");
                }
                catch
                {
                    // The catch has no filter, so a failure in parsing, Simuler or the graph
                    // update also ends with this reading error message.
                    MessageBox.Show("Lecture du fichier : " + path + " impossible !");
                }
            }
        }

        private object selectedItem;
        /// <summary>
        /// The value is cast to string and used as the formula key for ChimPackDB.BinaireByFormule;
        /// the loaded record then goes through the Binaire setter and is pushed into the form by
        /// miseAJourSimulation. Setting null only clears the selection and keeps the current
        /// record.
        /// </summary>
        public Object SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // A selected item that is not a string makes this cast throw.
                    Binaire = ChimPackDB.BinaireByFormule((string)value);
                    miseAJourSimulation();
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        // Unifac
        private StringCollection listeMoleculesUnifac;

        public StringCollection ListeMoleculesUnifac
        {
            get => listeMoleculesUnifac;
            set
            {
                listeMoleculesUnifac = value;
                RaisePropertyChanged("ListeMoleculesUnifac");
            }
        }

        private string moleculeUnifac1;
        private string moleculeUnifac2;

        public string MoleculeUnifac1
        {
            get => moleculeUnifac1;
            set
            {
                moleculeUnifac1 = value;
                RaisePropertyChanged("MoleculeUnifac1");

            }
        }
        public string MoleculeUnifac2
        {
            get => moleculeUnifac2;
            set
            {
                moleculeUnifac2 = value;
                RaisePropertyChanged("MoleculeUnifac2");
            }
        }
        /// <summary>
        /// Copies the choice into MoleculeUnifac1 and calls Finalise once both sides have a value,
        /// so every later change of either side rebuilds the record; Finalise builds a UNIFAC
        /// record only when Tab is 1. A null choice changes nothing but the stored selection.
        /// </summary>
        public string SelectedMoleculeUnifac1
        {
            get => selectedMoleculeUnifac1;
            set
            {
                selectedMoleculeUnifac1 = value;
                if (value != null)
                {
                    MoleculeUnifac1 = selectedMoleculeUnifac1;
                    if (moleculeUnifac1 != null && moleculeUnifac2 != null)
                        Finalise();
                }
                RaisePropertyChanged("SelectedMoleculeUnifac1");
            }
        }
        /// <summary>
        /// Mirror of SelectedMoleculeUnifac1 for the second compound.
        /// </summary>
        public string SelectedMoleculeUnifac2
        {
            get => selectedMoleculeUnifac2;
            set
            {
                selectedMoleculeUnifac2 = value;
                if (value != null)
                {
                    MoleculeUnifac2 = selectedMoleculeUnifac2;
                    if (moleculeUnifac1 != null && moleculeUnifac2 != null)
                        Finalise();
                }
                RaisePropertyChanged("SelectedMoleculeUnifac2");
            }
        }

        private bool modifiedUnifac;

        /// <summary>
        /// Read by Finalise on tab 1 to choose BINAIRE.UNIFACMODIFIED over BINAIRE.UNIFAC.
        /// </summary>
        public bool ModifiedUnifac
        {
            get => modifiedUnifac;
            set
            {
                modifiedUnifac = value;
                RaisePropertyChanged("ModifiedUnifac");
            }
        }

        // Azeotrope
        private Azeotrope azeotrope;

        /// <summary>
        /// Last record returned by ChimPackDB.AzeotropeByNames; it is null when the pair was not
        /// found, and the B setter checks that before reading it.
        /// </summary>
        public Azeotrope Azeotrope
        {
            get { return azeotrope; }
            set
            {
                azeotrope = value;
                RaisePropertyChanged("Azeotrope");
            }
        }

        /// <summary>
        /// Every azeotrope molecule, filled in the constructor; the B list is instead filtered by
        /// the A choice.
        /// </summary>
        private StringCollection listeMoleculesAzeotropeA;

        public StringCollection ListeMoleculesAzeotropeA
        {
            get => listeMoleculesAzeotropeA;
            set
            {
                listeMoleculesAzeotropeA = value;
                RaisePropertyChanged("ListeMoleculesAzeotropeA");
            }
        }

        private bool useAzA;
        public bool UseAzA
        {
            get => useAzA;
            set
            {
                useAzA = value;
                RaisePropertyChanged("UseAzA");
            }
        }

        private StringCollection listeMoleculesAzeotropeB;

        public StringCollection ListeMoleculesAzeotropeB
        {
            get => listeMoleculesAzeotropeB;
            set
            {
                listeMoleculesAzeotropeB = value;
                RaisePropertyChanged("ListeMoleculesAzeotropeB");
            }
        }

        private bool useAzB;
        public bool UseAzB
        {
            get => useAzB;
            set
            {
                useAzB = value;
                RaisePropertyChanged("UseAzB");
            }
        }

        protected string selectedMoleculeAzeotropeA;
        protected string selectedMoleculeAzeotropeB;

        /// <summary>
        /// Choosing A reloads the B list with the partners of A, marks A in use and B not, and
        /// resets the B choice to an empty string. Because the B setter skips empty values, that
        /// reset only clears the old choice and raises its notification, without a database lookup.
        /// </summary>
        public string SelectedMoleculeAzeotropeA
        {
            get => selectedMoleculeAzeotropeA;
            set
            {
                selectedMoleculeAzeotropeA = value;
                if (!string.IsNullOrEmpty(value))
                {
                    ListeMoleculesAzeotropeB = ChimPackDB.ListeMoleculesAzeotrope(selectedMoleculeAzeotropeA);
                    UseAzA = true; UseAzB = false;
                    SelectedMoleculeAzeotropeB = "";
                }
                RaisePropertyChanged("SelectedMoleculeAzeotropeA");
            }
        }

        /// <summary>
        /// Looks up the A–B pair and, when found, fills the simulation tab: compound names, boiling
        /// temperatures converted from kelvin to °C, a mass-based abscissa, and a diagram type with
        /// its special point chosen from AzeotropeType. When no record is found, only UseAzB and
        /// Azeotrope change.
        /// </summary>
        public string SelectedMoleculeAzeotropeB
        {
            get => selectedMoleculeAzeotropeB;
            set
            {
                selectedMoleculeAzeotropeB = value;
                if (!string.IsNullOrEmpty(value))
                {
                    UseAzB = true;
                    // Recherche BD pour récupérer un azeotrope
                    Azeotrope = ChimPackDB.AzeotropeByNames(SelectedMoleculeAzeotropeA, SelectedMoleculeAzeotropeB);
                    if (Azeotrope != null)
                    {
                        CorpsA = Azeotrope.A;
                        CorpsB = Azeotrope.B;
                        // les caractéristiques des corps purs aux températures d'ébullition normale
                        TA = Azeotrope.TEbA - ThermoUtil.TABSOLUE;
                        TB = Azeotrope.TEbB - ThermoUtil.TABSOLUE;
                        // With FlagMolaire false, Finalise stores BINAIRE_UNITE.MASSIQUE and
                        // miseAJourLabels switches the wording to mass fractions.
                        FlagMolaire = false;
                        switch (Azeotrope.AzeotropeType)
                        {
                            case AZEOTROPE_TYPE.NONE:
                                // A record with no azeotrope falls back to the ideal liquid-gas form. Its
                                // composition and temperature are not copied.
                                TypeBinaire = BINAIRE.LGI;
                                break;
                            case AZEOTROPE_TYPE.HOMO:
                                TypeBinaire = BINAIRE.LGA;
                                SimXAz = Azeotrope.CompositionB;
                                // TypeBinaire is set before the point here, but the setter does
                                // not touch the Sim fields, so the order between them does not
                                // matter.
                                SimTAz = Azeotrope.TKelvin - ThermoUtil.TABSOLUE;
                                break;
                            case AZEOTROPE_TYPE.HETERO:
                                // Finalise reads the partial (LPMG) or heteroazeotrope (LLG)
                                // fields, so the composition and temperature go to both.
                                SimXAz = SimXPM = SimXHz = Azeotrope.CompositionB;
                                SimTAz = SimTPM = SimTHz = Azeotrope.TKelvin - ThermoUtil.TABSOLUE;
                                // Both bounds of the gap must lie between 0.01 and 0.99 to give
                                // the partial miscibility type; if either bound is closer to a
                                // pure end, such as CompositionBLow 0.005, the LLG type is used
                                // instead.
                                if (MathUtil.Entre(Azeotrope.CompositionBUp, 0.01, 0.99) && MathUtil.Entre(Azeotrope.CompositionBLow, 0.01, 0.99))
                                {
                                    TypeBinaire = BINAIRE.LPMG;
                                    // The bounds are ordered whatever field holds the larger one:
                                    // with CompositionBUp 0.3 and CompositionBLow 0.9, SimXPMG
                                    // gets 0.3 and SimXPMD gets 0.9.
                                    SimXPMG = Azeotrope.CompositionBUp > Azeotrope.CompositionBLow ? Azeotrope.CompositionBLow : Azeotrope.CompositionBUp;
                                    SimXPMD = Azeotrope.CompositionBUp > Azeotrope.CompositionBLow ? Azeotrope.CompositionBUp : Azeotrope.CompositionBLow;
                                }
                                else
                                {
                                    TypeBinaire = BINAIRE.LLG;
                                }
                                break;
                        }
                    }
                }
                RaisePropertyChanged("SelectedMoleculeAzeotropeB");
            }
        }

        // corps pur
        private StringCollection listeCorpsPur;

        /// <summary>
        /// Filled in the constructor from the same ChimPackDB.ListeCorpsPurUnifac call used for the
        /// UNIFAC list.
        /// </summary>
        public StringCollection ListeCorpsPur
        {
            get => listeCorpsPur;
            set
            {
                listeCorpsPur = value;
                RaisePropertyChanged("ListeCorpsPur");
            }
        }
        private string labelTChangement;

        /// <summary>
        /// Text for the phase change temperature and enthalpy fields; set only by miseAJourLabels,
        /// from IsLiquideGaz.
        /// </summary>
        public string LabelTChangement
        {
            get => labelTChangement;
            set
            {
                labelTChangement = value;
                RaisePropertyChanged("LabelTChangement");
            }
        }
        private string labelLChangement;

        public string LabelLChangement
        {
            get => labelLChangement;
            set
            {
                labelLChangement = value;
                RaisePropertyChanged("LabelLChangement");
            }
        }

        private string corpsA;

        public string CorpsA
        {
            get => corpsA;
            set
            {
                corpsA = value;
                RaisePropertyChanged("CorpsA");
            }
        }

        private double masseA;

        public double MasseA
        {
            get => masseA;
            set
            {
                masseA = value;
                RaisePropertyChanged("MasseA");
            }
        }

        private double tA;

        /// <summary>
        /// Pure A transition temperature in °C as shown in the form; Finalise adds
        /// ThermoUtil.TABSOLUE to store kelvin in the record, and miseAJourSimulation subtracts it
        /// when loading.
        /// </summary>
        public double TA
        {
            get => tA;
            set
            {
                tA = value;
                RaisePropertyChanged("TA");
            }
        }

        private double lA;

        /// <summary>
        /// Pure A enthalpy in kJ/mol in the form; Finalise multiplies it by 1000 and
        /// miseAJourSimulation divides the stored value by 1000, so 40.65 here is stored as 40650.
        /// </summary>
        public double LA
        {
            get => lA;
            set
            {
                lA = value;
                RaisePropertyChanged("LA");
            }
        }

        private string selectedCorpsPurA;

        /// <summary>
        /// Fetches the pure compound by name and fills its name and mass. In liquid–gas mode the
        /// vaporisation enthalpy and normal boiling point are copied too; in solid–liquid mode LA
        /// is reset to 0 and TA keeps its previous value, since fusion data are not read here.
        /// </summary>
        public string SelectedCorpsPurA
        {
            get => selectedCorpsPurA;
            set

            {
                selectedCorpsPurA = value;
                if (!string.IsNullOrEmpty(value))
                {
                    //recherche du corps pur A dans la BD
                    corpsPurA = CorpsPurDB.CorpsPurByName(SelectedCorpsPurA);
                    CorpsA = SelectedCorpsPurA;
                    MasseA = corpsPurA.Masse;
                    // HVap is divided by 1000 to get kJ/mol, so a stored 30000 shows as 30.
                    LA = IsLiquideGaz ? corpsPurA.HVap / 1000.0 : 0; // en kJ/mol
                    // la température d'ébullition normale de la BD (K), en °C dans le formulaire
                    if (IsLiquideGaz) TA = corpsPurA.TEb - ThermoUtil.TABSOLUE;
                }
                RaisePropertyChanged("SelectedCorpsPurA");
            }
        }

        private string corpsB;

        public string CorpsB
        {
            get => corpsB;
            set
            {
                corpsB = value;
                RaisePropertyChanged("CorpsB");
            }
        }

        private double masseB;

        public double MasseB
        {
            get => masseB;
            set
            {
                masseB = value;
                RaisePropertyChanged("MasseB");
            }
        }

        private double tB;

        public double TB
        {
            get => tB;
            set
            {
                tB = value;
                RaisePropertyChanged("TB");
            }
        }

        private double lB;

        public double LB
        {
            get => lB;
            set
            {
                lB = value;
                RaisePropertyChanged("LB");
            }
        }

        private string selectedCorpsPurB;

        /// <summary>
        /// Same steps as SelectedCorpsPurA, for compound B.
        /// </summary>
        public string SelectedCorpsPurB
        {
            get => selectedCorpsPurB;
            set
            {
                selectedCorpsPurB = value;
                if (!string.IsNullOrEmpty(value))
                {
                    //recherche du corps pur B dans la BD
                    corpsPurB = CorpsPurDB.CorpsPurByName(SelectedCorpsPurB);
                    CorpsB = SelectedCorpsPurB;
                    MasseB = corpsPurB.Masse;
                    LB = IsLiquideGaz ? corpsPurB.HVap / 1000.0 : 0;
                    if (IsLiquideGaz) TB = corpsPurB.TEb - ThermoUtil.TABSOLUE;
                }
                RaisePropertyChanged("SelectedCorpsPurB");
            }
        }

        private SolidColorBrush slgColor;

        /// <summary>
        /// Brush chosen by the TypeBinaire setter: AliceBlue for liquid–gas types, PapayaWhip for
        /// the others.
        /// </summary>
        public SolidColorBrush SLGColor
        {
            get => slgColor;
            set
            {
                slgColor = value;
                RaisePropertyChanged("SLGColor");
            }
        }
        private double w;

        /// <summary>
        /// Read by Finalise only in ideal mode, where it is stored as W × 1000 in binaire.ART;
        /// loading divides ART by 1000, so 2.5 here is stored as 2500.
        /// </summary>
        public double W
        {
            get => w;
            set
            {
                w = value;
                RaisePropertyChanged("W");
            }
        }

        private double simXAz;

        /// <summary>
        /// Composition of the azeotrope or indifferent point, written to XAz by Finalise when
        /// IsAzeotrope is set (types LGA and SLA).
        /// </summary>
        public double SimXAz
        {
            get => simXAz;
            set
            {
                simXAz = value;
                RaisePropertyChanged("SimXAz");
            }
        }

        private double simTAz;

        /// <summary>
        /// Temperature in °C of the same point; Finalise adds ThermoUtil.TABSOLUE before writing
        /// TAz.
        /// </summary>
        public double SimTAz
        {
            get => simTAz;
            set
            {
                simTAz = value;
                RaisePropertyChanged("SimTAz");
            }
        }

        private double simXHz;

        /// <summary>
        /// Heteroazeotrope or eutectic point, written to XAz and TAz by Finalise when IsNulle is
        /// set, which the TypeBinaire setter does for LLG and SSL.
        /// </summary>
        public double SimXHz
        {
            get => simXHz;
            set
            {
                simXHz = value;
                RaisePropertyChanged("SimXHz");
            }
        }

        private double simTHz;

        public double SimTHz
        {
            get => simTHz;
            set
            {
                simTHz = value;
                RaisePropertyChanged("SimTHz");
            }
        }

        private double simXPM;

        /// <summary>
        /// Point copied into XAz and TAz when IsPartiel is set (types LPMG and SPML); Finalise then
        /// stops before simulating.
        /// </summary>
        public double SimXPM
        {
            get => simXPM;
            set
            {
                simXPM = value;
                RaisePropertyChanged("SimXPM");
            }
        }

        private double simXPMG;

        /// <summary>
        /// Lower of the two gap compositions filled by the azeotrope picker; initialiseSimulation
        /// resets it to 0 and SimXPMD to 1.
        /// </summary>
        public double SimXPMG
        {
            get => simXPMG;
            set
            {
                simXPMG = value;
                RaisePropertyChanged("SimXPMG");
            }
        }

        private double simXPMD;

        public double SimXPMD
        {
            get => simXPMD;
            set
            {
                simXPMD = value;
                RaisePropertyChanged("SimXPMD");
            }
        }
        private double simTPM;

        public double SimTPM
        {
            get => simTPM;
            set
            {
                simTPM = value;
                RaisePropertyChanged("SimTPM");
            }
        }

        private string labelXAz;

        public string LabelXAz
        {
            get => labelXAz;
            set
            {
                labelXAz = value;
                RaisePropertyChanged("LabelXAz");
            }
        }

        private string labelTAz;

        public string LabelTAz
        {
            get => labelTAz;
            set
            {
                labelTAz = value;
                RaisePropertyChanged("LabelTAz");
            }
        }

        private string labelXHz;

        public string LabelXHz
        {
            get => labelXHz;
            set
            {
                labelXHz = value;
                RaisePropertyChanged("LabelXHz");
            }
        }

        private string labelTHz;

        public string LabelTHz
        {
            get => labelTHz;
            set
            {
                labelTHz = value;
                RaisePropertyChanged("LabelTHz");
            }
        }

        private string infoXPMG;

        public string InfoXPMG
        {
            get => infoXPMG;
            set
            {
                infoXPMG = value;
                RaisePropertyChanged("InfoXPMG");
            }
        }

        private string infoXPMD;

        public string InfoXPMD
        {
            get => infoXPMD;
            set
            {
                infoXPMD = value;
                RaisePropertyChanged("InfoXPMD");
            }
        }

        private bool isIdeal;

        public bool IsIdeal
        {
            get => isIdeal;
            set
            {
                isIdeal = value;
                RaisePropertyChanged("IsIdeal");
            }
        }

        private bool isAzeotrope;

        public bool IsAzeotrope
        {
            get => isAzeotrope;
            set
            {
                isAzeotrope = value;
                RaisePropertyChanged("IsAzeotrope");
            }
        }

        private bool isPartiel;

        public bool IsPartiel
        {
            get => isPartiel;
            set
            {
                isPartiel = value;
                RaisePropertyChanged("IsPartiel");
            }
        }

        private bool isNulle;

        public bool IsNulle
        {
            get => isNulle;
            set
            {
                isNulle = value;
                RaisePropertyChanged("IsNulle");
            }
        }

        private bool isDefini;

        public bool IsDefini
        {
            get => isDefini;
            set
            {
                isDefini = value;
                RaisePropertyChanged("IsDefini");
            }
        }

        private bool isLiquideGaz;

        /// <summary>
        /// Chooses liquid–gas against solid–liquid wording and brush, and whether the pure compound
        /// pickers copy boiling data; in the shown code only the TypeBinaire setter changes it.
        /// </summary>
        public bool IsLiquideGaz
        {
            get => isLiquideGaz;
            set
            {
                isLiquideGaz = value;
                RaisePropertyChanged("IsLiquideGaz");
            }
        }
        private BINAIRE typeBinaire;

        public BINAIRE TypeBinaire
        {
            get => typeBinaire;
            set
            {
                typeBinaire = value;
                // The non-ideal types LG and SL have no form of their own and are shown as their ideal
                // counterpart. The stored value is the mapped one, not the value passed in.
                if (typeBinaire == BINAIRE.SL) typeBinaire = BINAIRE.SLI;
                if (typeBinaire == BINAIRE.LG) typeBinaire = BINAIRE.LGI;
                // Exactly one mode flag among IsIdeal, IsAzeotrope, IsPartiel, IsNulle and
                // IsDefini is set per case; SPML sets IsPartiel as LPMG does. Finalise tests these
                // flags in that order. Types not listed, such as the UNIFAC values, leave every
                // flag unchanged.
                switch (typeBinaire)
                {
                    case BINAIRE.LGI:
                        IsLiquideGaz = true;
                        IsIdeal = true;
                        IsAzeotrope = false;
                        IsPartiel = false;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.SLI:
                        IsLiquideGaz = false;
                        IsIdeal = true;
                        IsAzeotrope = false;
                        IsPartiel = false;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.LGA:
                        IsLiquideGaz = true;
                        IsIdeal = false;
                        IsAzeotrope = true;
                        IsPartiel = false;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.SLA:
                        IsLiquideGaz = false;
                        IsIdeal = false;
                        IsAzeotrope = true;
                        IsPartiel = false;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.LPMG:
                        IsLiquideGaz = true;
                        IsIdeal = false;
                        IsAzeotrope = false;
                        IsPartiel = true;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.SPML:
                        IsLiquideGaz = false;
                        IsIdeal = false;
                        IsAzeotrope = false;
                        IsPartiel = true;
                        IsNulle = false;
                        IsDefini = false;
                        break;
                    case BINAIRE.LLG:
                        IsLiquideGaz = true;
                        IsIdeal = false;
                        IsAzeotrope = false;
                        IsPartiel = false;
                        IsNulle = true;
                        IsDefini = false;
                        break;
                    case BINAIRE.SSL:
                        IsLiquideGaz = false;
                        IsIdeal = false;
                        IsAzeotrope = false;
                        IsPartiel = false;
                        IsNulle = true;
                        IsDefini = false;
                        break;
                    case BINAIRE.SSLC:
                        IsLiquideGaz = false;
                        IsIdeal = false;
                        IsAzeotrope = false;
                        IsPartiel = false;
                        IsNulle = false;
                        IsDefini = true;
                        break;
                }

                // Brush and labels are refreshed after the switch so they follow the new
                // IsLiquideGaz; for a type outside the switch they keep following the previous
                // value.
                SLGColor = new SolidColorBrush(IsLiquideGaz ? Colors.AliceBlue : Colors.PapayaWhip);

                miseAJourLabels();
                RaisePropertyChanged("TypeBinaire");
            }
        }

        private bool? flagMolaire;

        /// <summary>
        /// Nullable; Finalise and miseAJourLabels compare it with true, so a null value behaves
        /// like mass fractions.
        /// </summary>
        public bool? FlagMolaire
        {
            get => flagMolaire;
            set
            {
                flagMolaire = value;
                update();
                miseAJourLabels();
                RaisePropertyChanged("FlagMolaire");
            }
        }


        private double p;

        public double P
        {
            get => p;
            set
            {
                p = value;
                RaisePropertyChanged("P");
            }
        }

        private int nbComposeDef;

        /// <summary>
        /// Grows or shrinks ComposeDefListe and EutectiqueDefListe by the difference from the old
        /// count, one entry of each per step, working at the end of the lists. From 1 to 3 it
        /// appends two default compounds and two eutectics at 0.75 and 50; from 3 back to 1 it
        /// removes the last two entries of each. Setting the same value leaves both lists
        /// unchanged.
        /// </summary>
        public int NbComposeDef
        {
            get => nbComposeDef;
            set
            {
                int nb = nbComposeDef;
                nbComposeDef = value;
                while (nb > nbComposeDef)
                {
                    ComposeDefListe.RemoveAt(ComposeDefListe.Count() - 1);
                    EutectiqueDefListe.RemoveAt(EutectiqueDefListe.Count() - 1);
                    nb--;
                }
                while (nb < nbComposeDef)
                {
                    ComposeDefListe.Add(new ItemComposeDef("?", 0.5, 100, 0));
                    EutectiqueDefListe.Add(new ItemEutectiqueDef(0.75, 50));
                    nb++;
                }

                RaisePropertyChanged("NbComposeDef");
            }
        }

        private ObservableCollection<ItemComposeDef> composeDefListe;

        public ObservableCollection<ItemComposeDef> ComposeDefListe
        {
            get => composeDefListe;
            set
            {
                composeDefListe = value;
                RaisePropertyChanged("ComposeDefListe");
            }
        }

        private ObservableCollection<ItemEutectiqueDef> eutectiqueDefListe;

        public ObservableCollection<ItemEutectiqueDef> EutectiqueDefListe
        {
            get => eutectiqueDefListe;
            set
            {
                eutectiqueDefListe = value;
                RaisePropertyChanged("EutectiqueDefListe");
            }
        }

        private int selectedComposeDefListeIndex;
        public int SelectedComposeDefListeIndex
        {
            get => selectedComposeDefListeIndex;
            set
            {
                selectedComposeDefListeIndex = value;
                RaisePropertyChanged("SelectedComposeDefListeIndex");
            }
        }
        private int selectedEutectiqueDefListeIndex;
        public int SelectedEutectiqueDefListeIndex
        {
            get => selectedEutectiqueDefListeIndex;
            set
            {
                selectedEutectiqueDefListeIndex = value;
                RaisePropertyChanged("SelectedEutectiqueDefListeIndex");
            }
        }

        private bool realPb;

        public bool RealPb
        {
            get => realPb;
            set
            {
                realPb = value;
                RaisePropertyChanged("RealPb");
            }
        }

        private string nameGauche;

        /// <summary>
        /// Used as FormuleA by Finalise on tab 2, the hand-drawn diagram; NameDroite plays the same
        /// part for FormuleB.
        /// </summary>
        public string NameGauche
        {
            get => nameGauche;
            set
            {
                nameGauche = value;
                update();
                RaisePropertyChanged("NameGauche");
            }
        }

        private string nameDroite;

        public string NameDroite
        {
            get => nameDroite;
            set
            {
                nameDroite = value;
                update();
                RaisePropertyChanged("NameDroite");
            }
        }

        private bool showBinaire;

        public bool ShowBinaire
        {
            get => showBinaire;
            set
            {
                showBinaire = value;
                RaisePropertyChanged("ShowBinaire");
            }
        }

        /// <summary>
        /// Base handling runs first; ShowBinaire becomes true on tabs 1, 2 and 3 and false on tab
        /// 0, tab 4 and any other index.
        /// </summary>
        protected override void TabChanged(int oldTab, int newTab)
        {
            base.TabChanged(oldTab, newTab);
            ShowBinaire = ((newTab == 1) || (newTab == 2) || (newTab == 3));
        }

        /// <summary>
        /// Sends the instance kept by the Binaire setter as a GenericMessage&lt;Binaire&gt; through
        /// the default messenger, to any recipient registered for that message type; the form
        /// fields here are not changed.
        /// </summary>
        protected override void restaure()
        {
            Messenger.Default.Send(new GenericMessage<Binaire>(this, (Binaire)_reserve));

        }

        /// <summary>
        /// Public entry that resets the simulation tab to its defaults through
        /// initialiseSimulation.
        /// </summary>
        public void Prepare() { initialiseSimulation(); }

        /// <summary>
        /// Simulates the current record and redraws the graph from its results, then sets the
        /// construction tool action to none and notifies the axis bound properties so bindings read
        /// them again after the redraw.
        /// </summary>
        private void miseAJourGraphe()
        {
            Binaire.Simuler();
            Graphe2DVM.MiseAJour(Binaire.Resultats, null, true);
            Graphe2DVM.Constructions.setAction(ACTION.aucune);
            RaisePropertyChanged("MinX"); RaisePropertyChanged("MaxX"); RaisePropertyChanged("MinY"); RaisePropertyChanged("MaxY"); RaisePropertyChanged("MinYY"); RaisePropertyChanged("MaxYY");
        }

        /// <summary>
        /// Writes the inputs of the current tab into the binaire field. Tabs 0 and 1 clear the
        /// record with Effacer first, then fill it and redraw; tab 2 fills the construction data
        /// without clearing or redrawing; tabs 3 and 4 only set the origin and leave the rest of
        /// the record as it is.
        /// </summary>
        public void Finalise()
        {
            bool simulationPossible = true;
            switch (Tab)
            {
                case 0:
                    {
                        binaire.Effacer();
                        binaire.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
                        binaire.GrandeurAbscisse = (FlagMolaire == true) ? BINAIRE_UNITE.MOLAIRE : BINAIRE_UNITE.MASSIQUE;
                        binaire.FormuleA = CorpsA;
                        // The form holds °C and kJ/mol while the record takes kelvin and values
                        // multiplied by 1000, so an LA of 38.6 is stored as 38600.
                        binaire.TA = TA + ThermoUtil.TABSOLUE; binaire.MasseA = MasseA; binaire.LA = LA * 1000;
                        binaire.FormuleB = CorpsB;
                        binaire.TB = TB + ThermoUtil.TABSOLUE; binaire.MasseB = MasseB; binaire.LB = LB * 1000;

                        // TypeBinaire has already been mapped by its setter, so LG and SL never
                        // reach the record from this tab.
                        binaire.GrandeurBinaire = TypeBinaire;

                        binaire.Titre = Titre; binaire.TitreGraphe = Titre;

                        // pour les différents cas d'utilisation
                        if (IsIdeal) binaire.ART = W * 1000;
                        else if (IsAzeotrope)
                        {
                            //résultats de simulaion
                            binaire.XAz = SimXAz;
                            binaire.TAz = SimTAz + ThermoUtil.TABSOLUE;
                        }
                        else if (IsPartiel)
                        {
                            binaire.XAz = SimXPM;
                            binaire.TAz = SimTPM + ThermoUtil.TABSOLUE;
                            simulationPossible = false;  //car le binaire n'est pas cohérent le temps d'avoir fini de saisir le résultat de la simulation
                        }
                        else if (IsNulle)
                        {
                            binaire.XAz = SimXHz;
                            binaire.TAz = SimTHz + ThermoUtil.TABSOLUE;
                        }
                        else if (IsDefini)
                        {
                            simulationPossible = false;
                        }
                        // Ideal, azeotrope and heteroazeotrope modes redraw at once; partial and
                        // defined modes fill the record without simulating or drawing.
                        if (simulationPossible) miseAJourGraphe();
                        break;
                    }
                case 1:
                    {
                        binaire.Effacer();
                        binaire.OrigineSimulation = ORIGINE_SIMULATION.BDD_UNIFAC;
                        // MoleculeUnifac1 and MoleculeUnifac2 hold the names last chosen in the
                        // UNIFAC pickers.
                        binaire.GrandeurBinaire = ModifiedUnifac ? BINAIRE.UNIFACMODIFIED : BINAIRE.UNIFAC;
                        binaire.FormuleA = MoleculeUnifac1;
                        binaire.FormuleB = MoleculeUnifac2;
                        miseAJourGraphe();
                        break;
                    }
                case 2:
                    {
                        // There is no Effacer call on this tab, so fields of the record not
                        // assigned below keep their previous values.
                        binaire.OrigineSimulation = ORIGINE_SIMULATION.CONSTRUCTION;
                        // A hand-drawn diagram is marked as non-ideal. The TypeBinaire setter maps
                        // LG and SL back to LGI and SLI, so a loaded drawn diagram
                        // reopens with the ideal radio choice.
                        binaire.GrandeurBinaire = IsLiquideGaz ? BINAIRE.LG : BINAIRE.SL;
                        binaire.GrandeurAbscisse = (FlagMolaire == true) ? BINAIRE_UNITE.MOLAIRE : BINAIRE_UNITE.MASSIQUE;
                        binaire.FormuleA = NameGauche;
                        binaire.FormuleB = NameDroite;
                        binaire.Titre = Titre;
                        // The Y range becomes one string of the form AXE_Y#min#max, so YMin 0 and
                        // YMax 100 give AXE_Y#0#100; ToString follows the current culture, so a
                        // decimal bound uses its separator.
                        String axeY = "AXE_Y#" + YMin.ToString() + "#" + YMax.ToString();
                        // Ici on va compiler les constructions de type equpilibreEpure, uniquement constructions qui sont dans le HardConstructions
                        Graphe2DVM.ExecuteValidationOutils(MESSAGE_CONSTRUCTION.aucun);
                        StringCollection sc = Graphe2DVM.HardConstructions.Compile();
                        // The compiled strings go into a new collection, replacing any previous
                        // CompileConstruction, and the Y axis entry is added after them, as the
                        // last item.
                        binaire.CompileConstruction = new System.Collections.Specialized.StringCollection();
                        foreach (String s in sc)
                        {
                            binaire.CompileConstruction.Add(s);
                        }
                        // augmentation de CompilConstruction par l'élément y
                        binaire.CompileConstruction.Add(axeY);
                        break;
                    }
                case 3: // importer factsage .fig
                    {
                        binaire.OrigineSimulation = ORIGINE_SIMULATION.FICHIER;
                        break;
                    }
                case 4:
                    {
                        binaire.OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets names to A and B, temperatures, enthalpies, W and the special points to 0, with
        /// the gap bounds at 0 and 1; masses and P are not touched. TypeBinaire is set last, so the
        /// ideal liquid–gas flags, brush and labels apply.
        /// </summary>
        private void initialiseSimulation()
        {
            CorpsA = "A";
            TA = 0; LA = 0;
            CorpsB = "B";
            TB = 0; LB = 0;

            W = 0;

            SimXAz = 0;
            SimTAz = 0;
            SimXHz = 0;
            SimTHz = 0;
            SimTPM = 0;
            SimXPM = 0;
            SimXPMG = 0;
            SimXPMD = 1;
            FlagMolaire = true;
            TypeBinaire = BINAIRE.LGI;
        }

        /// <summary>
        /// Picks wording from two flags: IsLiquideGaz selects boiling and azeotrope terms against
        /// fusion, indifferent point and eutectic terms, and FlagMolaire selects molar against mass
        /// fractions. It has to run after IsLiquideGaz is set, as the TypeBinaire setter does.
        /// </summary>
        private void miseAJourLabels()
        {
            if (IsLiquideGaz)
            {
                LabelTChangement = "Température d'ébullition (°C) ";
                LabelLChangement = "Enthalpie std. ébullition (kJ/mol) ";
                LabelTAz = "Température azéotrope";
                LabelTHz = "Température hétéroazéotrope";
                if (FlagMolaire == true)
                {
                    LabelXAz = "Fraction molaire homoazéotrope : ";
                    LabelXHz = "Fraction molaire hétéroazéotrope : ";
                }
                else
                {
                    LabelXAz = "Fraction massique homoazéotrope : ";
                    LabelXHz = "Fraction massique hétéroazéotrope : ";
                }
            }
            else
            {
                LabelTChangement = "Température de fusion (°C) ";
                LabelLChangement = "Enthalpie std. fusion (kJ/mol) ";
                LabelTAz = "Température point indifférent";
                LabelTHz = "Température eutectique";
                if (FlagMolaire == true)
                {
                    LabelXAz = "Fraction molaire point indifférent : ";
                    LabelXHz = "Fraction molaire eutectique : ";
                }
                else
                {
                    LabelXAz = "Fraction massique point indifférent : ";
                    LabelXHz = "Fraction massique eutectique : ";
                }
            }
        }

        /// <summary>
        /// Pushes a loaded record into the form and selects the tab matching its origin. Only a
        /// computed record fills fields; the other origins only change Tab, and an origin outside
        /// the five listed leaves Tab unchanged.
        /// </summary>
        private void miseAJourSimulation()
        {
            if (Binaire == null) return;
            switch (Binaire.OrigineSimulation)
            {
                case ORIGINE_SIMULATION.SIMULATION:
                    // These conversions undo those of Finalise: kelvin to °C, and enthalpies
                    // divided by 1000, so a stored LA of 38600 shows as 38.6.
                    CorpsA = Binaire.FormuleA; MasseA = Binaire.MasseA; LA = Binaire.LA / 1000.0; TA = Binaire.TA - ThermoUtil.TABSOLUE;
                    CorpsB = Binaire.FormuleB; MasseB = Binaire.MasseB; LB = Binaire.LB / 1000.0; TB = Binaire.TB - ThermoUtil.TABSOLUE;
                    P = Binaire.PRef;
                    // TypeBinaire is set before FlagMolaire; both setters rebuild the labels, and
                    // the second call gives the final wording.
                    TypeBinaire = Binaire.GrandeurBinaire;

                    FlagMolaire = (Binaire.GrandeurAbscisse == BINAIRE_UNITE.MOLAIRE);

                    // Finalise reads XAz and TAz back from the azeotrope, partial or heteroazeotrope
                    // fields according to the type, so each pair gets them.
                    W = Binaire.ART / 1000.0; SimXAz = SimXPM = SimXHz = Binaire.XAz; SimTAz = SimTPM = SimTHz = Binaire.TAz - ThermoUtil.TABSOLUE;

                    // Tab is set after all the fields are filled.
                    Tab = 0;
                    break;
                case ORIGINE_SIMULATION.BDD_UNIFAC:
                    Tab = 1;
                    break;
                case ORIGINE_SIMULATION.CONSTRUCTION:
                    Tab = 2;
                    break;
                case ORIGINE_SIMULATION.FICHIER:
                    Tab = 3;
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    Tab = 4;
                    break;
            }
        }
    }
}

/*
 * Edits a distribution (Repartition) built from acid-base species, hydroxide complexes, or
 * complexes of a chosen ligand or metal. The window hands the Repartition to its view model,
 * calling Prepare on set and Finalise on get. ChoixType holds the selected type: changing it
 * clears the rows and the ligand/metal choice. Choosing a ligand or metal refills
 * SelectionRepartitionListe from the chemistry database. Prepare decodes the stored Data string
 * into checked rows, and Finalise encodes the checked rows back into Data.
 */
using ChimSol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Documents;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurRepartition.xaml
    /// </summary>
    public partial class DlogEditeurRepartition : RibbonWindow
    {
        public DlogEditeurRepartition()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public Repartition Repartition
        {
            // Reading encodes the current rows into the Repartition through Finalise. Writing
            // copies the value into the view model, then decodes its Data into checked rows.
            get 
            {
                ((DlogEditeurRepartitionViewModel)DataContext).Finalise();
                return ((DlogEditeurRepartitionViewModel)DataContext).Repartition;
            }
            set 
            {
                ((DlogEditeurRepartitionViewModel)DataContext).Repartition = value;
                ((DlogEditeurRepartitionViewModel)DataContext).Prepare();
            }
        }
    }


    /// <summary>
    /// One candidate row: a label, an optional base formula, a check mark, a quantity and seven
    /// constants K0–K6. What the constants mean (pKa, or pKs and log beta) depends on the chosen
    /// type, as labelled by K0Str–K6Str.
    /// </summary>
    public class SelectionRepartition
    { 
        public string Label { get; set; }
        public string BaseLabel { get; set; }
        public bool IsChecked { get; set; }
        public double Quantite { get; set; }
        public double K0 { get; set; }
        public double K1 { get; set; }
        public double K2 { get; set; }
        public double K3 { get; set; }
        public double K4 { get; set; }
        public double K5 { get; set; }
        public double K6 { get; set; }

        public SelectionRepartition() 
        {
            Label = "?";
            Quantite = 0.01;
            IsChecked = false;
            K0 = K1 = K2 = K3 = K4 = K5 = K6 = 0;
            BaseLabel = "";
        }
        /// <summary>
        /// Leaves K0–K6 at 0 and BaseLabel null; callers fill them through object initializers.
        /// </summary>
        public SelectionRepartition(string lb, double q = 0.1, bool isCh = false) 
        {
            Label = lb;
            Quantite = q;
            IsChecked = isCh;
        }
        public SelectionRepartition(SelectionRepartition other)
        {
            Label = other.Label;
            Quantite = other.Quantite;
            IsChecked = other.IsChecked;
            K0 = other.K0;
            K1 = other.K1;
            K2 = other.K2;
            K3 = other.K3;
            K4 = other.K4;
            K5 = other.K5;
            K6 = other.K6;
            BaseLabel = other.BaseLabel;
        }
    }

    /// <summary>
    /// Builds two cached row lists once, for acid-base species and hydroxide complexes. Complex
    /// rows for a chosen ligand or metal are built again from the database on every choice.
    /// </summary>
    public class DlogEditeurRepartitionViewModel : DlogBaseViewModel
    { 
        private Repartition repartition;
        private int choixType;

        private StringCollection listeChoixPL;
        private StringCollection listeChoixPM;

        private ObservableCollection<string> listeChoixLM;
        private string selectedChoixLM;

        private ObservableCollection<SelectionRepartition> selectionRepartitionListe;

        /// <summary>
        /// These cached rows go into SelectionRepartitionListe as the same objects, not copies.
        /// Check marks and quantities set on them stay when the list is rebuilt for the same type.
        /// </summary>
        private ObservableCollection<SelectionRepartition> listeAcidesBases;
        private ObservableCollection<SelectionRepartition> listeHydroxydes;

        private bool useBeta;

        private string k0Str;
        private string k1Str;
        private string k2Str;
        private string k3Str;
        private string k4Str;
        private string k5Str;
        private string k6Str;

        /// <summary>
        /// Loads the ligand and metal name lists and both caches before assigning ChoixType,
        /// because that setter rebuilds the rows from them.
        /// </summary>
        public DlogEditeurRepartitionViewModel()
        {            
            listeChoixLM = new ObservableCollection<string>();

            listeChoixPL = ChimSolDB.GetListePL();
            listeChoixPM = ChimSolDB.GetListePM();

            selectionRepartitionListe = new ObservableCollection<SelectionRepartition>();

            // Complexes with the hydroxide ligand, labelled by cation formula; K0 holds pKs and
            // K1–K6 the log beta values.
            List<Cplx> cplxios = ChimSolDB.GetCplxListeMWithL("OH-");
            listeHydroxydes = new ObservableCollection<SelectionRepartition>();
            foreach (Cplx cplxio in cplxios)
            {
                listeHydroxydes.Add(new SelectionRepartition(cplxio.FormuleCation,0.1,false)
                {
                    K0 = cplxio.PKs,
                    K1 = cplxio.LogBeta1,
                    K2 = cplxio.LogBeta2,
                    K3 = cplxio.LogBeta3,
                    K4 = cplxio.LogBeta4,
                    K5 = cplxio.LogBeta5,
                    K6 = cplxio.LogBeta6
                });
            }

            List<Espece> acidesBases = ChimSolDB.GetEspecesListeByNature(NATURE.BASEBRONSTED);
            listeAcidesBases = new ObservableCollection<SelectionRepartition>();
            foreach (Espece espece in acidesBases)
            {
                // Rows show the acid formula but keep the base formula in BaseLabel, which
                // Finalise writes and Prepare matches.
                listeAcidesBases.Add(new SelectionRepartition(espece.FormuleAcide, 0.1, false)
                {
                    BaseLabel = espece.Formule,
                    K0 = espece.PKa1,
                    K1 = espece.PKa2,
                    K2 = espece.PKa3,
                    K3 = espece.PKa4
                });
            }

            ChoixType = 0;
        }

        public bool UseBeta
        {
            get { return useBeta; }
            set
            {
                useBeta = value;
                RaisePropertyChanged("UseBeta");
            }
        }

        public string K0Str
        {
            get { return k0Str; }
            set 
            {
                k0Str = value;
                RaisePropertyChanged("K0Str");
            }
        }

        public string K1Str
        {
            get { return k1Str; }
            set 
            {
                k1Str = value;
                RaisePropertyChanged("K1Str");
            }
        }

        public string K2Str
        {
            get { return k2Str; }
            set
            {
                k2Str = value;
                RaisePropertyChanged("K2Str");
            }
        }

        public string K3Str
        {
            get { return k3Str; }
            set
            {
                k3Str = value;
                RaisePropertyChanged("K3Str");
            }
        }

        public string K4Str
        {
            get { return k4Str; }
            set
            {
                k4Str = value;
                RaisePropertyChanged("K4Str");
            }
        }

        public string K5Str
        {
            get { return k5Str; }
            set
            {
                k5Str = value;
                RaisePropertyChanged("K5Str");
            }
        }

        public string K6Str
        {
            get { return k6Str; }
            set
            {
                k6Str = value;
                RaisePropertyChanged("K6Str");
            }
        }

        /// <summary>
        /// Setting the type clears the rows and sets SelectedChoixLM to empty. That setter runs
        /// updateChoixLM, which is what fills the rows for the acid and hydroxide types.
        /// </summary>
        public int ChoixType
        {
            get
            {
                return choixType;
            }
            set
            {
                choixType = value;
                updateChoix();

                RaisePropertyChanged("ChoixType");
            }
        }

        public ObservableCollection<string> ListeChoixLM
        {
            get
            {
                return listeChoixLM;
            }
            set
            {
                listeChoixLM = value;
                RaisePropertyChanged("ListeChoixLM");
            }
        }

        /// <summary>
        /// Every assignment, even of the same value, rebuilds the rows for the current ChoixType.
        /// </summary>
        public string SelectedChoixLM
        {
            get
            {
                return selectedChoixLM;
            }
            set
            {
                selectedChoixLM = value;
                updateChoixLM();
                RaisePropertyChanged("SelectedChoixLM");
            }
        }

        public ObservableCollection<SelectionRepartition> SelectionRepartitionListe
        {
            get
            {
                return selectionRepartitionListe;
            }
            set
            {
                selectionRepartitionListe = value;
                RaisePropertyChanged("SelectionRepartitionListe");
            }
        }

        public Repartition Repartition
        {
            get
            {
                return repartition;
            }
            // Keeps a copy of the value, or a new Repartition for null, so edits stay off the
            // caller's object. Modif is cleared because the freshly loaded state counts as
            // unmodified.
            set 
            {
                repartition = value == null ? new Repartition() : new Repartition(value);
                _reserve = new Repartition(value);

                Modif = false;
            }
        }

        protected override void restaure()
        {
            Modif = false;
        }

        /// <summary>
        /// Empty Data resets to type 0. Otherwise TypeRepartition picks the tab and the type or the
        /// ligand/metal, which repopulates the rows. Each stored entry then checks the matching
        /// rows and copies in its quantity and constants.
        /// </summary>
        public void Prepare()
        {
            if(String.IsNullOrEmpty(repartition.Data))
            {
                ChoixType = 0;
                return;
            }

            switch (repartition.TypeRepartition)
            {   
                case REPARTITION.ACIDE:
                case REPARTITION.PCPT_PH:
                    Tab = 0;
                    ChoixType = (int)repartition.TypeRepartition;
                    break;

                // For complex types only SelectedChoixLM is assigned, so the rows are built for
                // whatever ChoixType holds at that moment.
                case REPARTITION.CPLX_PL:
                case REPARTITION.PCPT_PL:
                    Tab = 1;
                    SelectedChoixLM = repartition.AbscisseName;
                    break;

                case REPARTITION.CPLX_PM:
                case REPARTITION.PCPT_PM:
                    Tab = 2;
                    SelectedChoixLM = repartition.AbscisseName;
                    break;
            }


            // Data holds entries separated by '$', each "label#quantity#K0#...#K6", and periods
            // become commas before parsing. Example: "A#0.1#4.8" becomes "A#0,1#4,8", giving label
            // A, the quantity from "0,1" and K0 from "4,8". Trailing fields that are absent leave
            // the row's constants as they were.
            string[] segs = repartition.Data.Replace(".",",").Split('$');
            foreach (string seg in segs)
            {
                string[] qsegs = seg.Split('#');
                foreach (SelectionRepartition sr in SelectionRepartitionListe)
                {
                    // A stored label may match the row label or its base formula, because acid
                    // entries are written with BaseLabel.
                    if (sr.Label == qsegs[0] || sr.BaseLabel == qsegs[0])
                    {
                        sr.IsChecked = true;
                        sr.Quantite = Double.Parse(qsegs[1]);
                        if (qsegs.Count() > 2)
                        {
                            sr.K0 = Double.Parse(qsegs[2]);
                        }
                        if (qsegs.Count() > 3)
                        {
                            sr.K1 = Double.Parse(qsegs[3]);
                        }
                        if (qsegs.Count() > 4)
                        {
                            sr.K2 = Double.Parse(qsegs[4]);
                        }
                        if (qsegs.Count() > 5)
                        {
                            sr.K3 = Double.Parse(qsegs[5]);
                        }
                        if (qsegs.Count() > 6)
                        {
                            sr.K4 = Double.Parse(qsegs[6]);
                        }
                        if (qsegs.Count() > 7)
                        {
                            sr.K5 = Double.Parse(qsegs[7]);
                        }
                        if (qsegs.Count() > 8)
                        {
                            sr.K6 = Double.Parse(qsegs[8]);
                        }
                    }
                }
            }

            // Forces a refresh, since the row objects raise no change notices of their own.
            RaisePropertyChanged("SelectionRepartitionListe");
        }

        /// <summary>
        /// Writes the view model back into repartition: the type from ChoixType, and "H+" as
        /// abscissa on tab 0, otherwise the chosen ligand or metal. Data is built from the checked
        /// rows in list order.
        /// </summary>
        public void Finalise()
        {
            repartition.TypeRepartition = (REPARTITION)ChoixType;
            repartition.AbscisseName = (Tab == 0) ? "H+" : SelectedChoixLM;

            string h = "";
            bool cplx = false;
            foreach (SelectionRepartition sr in SelectionRepartitionListe)
            {
                if (sr.IsChecked)
                {
                    // Each entry ends with a "***" marker. When another checked row follows, that
                    // marker becomes the '$' separator, and the last marker is stripped after the
                    // loop. Example: rows A and B checked give "A#q#k0#...#k6$B#q#...#k6".
                    h = h.Replace("***", "$");

                    // For type 0 the base formula is written, which is what Prepare matches
                    // through BaseLabel.
                    h += (ChoixType == 0) ? sr.BaseLabel : sr.Label;
                    h += "#" + sr.Quantite.ToString() + "#";
                    h += sr.K0.ToString() + "#";
                    h += sr.K1.ToString() + "#";
                    h += sr.K2.ToString() + "#";
                    h += sr.K3.ToString() + "#";
                    h += sr.K4.ToString() + "#";
                    h += sr.K5.ToString() + "#";
                    h += sr.K6.ToString();

                    h += "***";

                    // A checked row with a non-zero K0, outside type 0, sets the flag that
                    // switches the type below.
                    if (ChoixType != 0 && sr.K0 != 0)
                        cplx = true;
                }
            }


            // ACIDE, CPLX_PL and CPLX_PM become PCPT_PH, PCPT_PL and PCPT_PM when the flag is set;
            // other types are left as they are.
            if (repartition.TypeRepartition == REPARTITION.ACIDE && cplx)
                repartition.TypeRepartition = REPARTITION.PCPT_PH;            
            if (repartition.TypeRepartition == REPARTITION.CPLX_PL && cplx)
                repartition.TypeRepartition = REPARTITION.PCPT_PL;
            if (repartition.TypeRepartition == REPARTITION.CPLX_PM && cplx)
                repartition.TypeRepartition = REPARTITION.PCPT_PM;
                


            h = h.Replace("***", "");

            repartition.Data = h;
        }

        protected override void TabChanged(int oldTab, int newTab)
        {
            // Tabs 0, 1 and 2 set ChoixType to 0, 1 and 2; any other tab leaves it unchanged. The
            // switch reads Tab rather than newTab.
            switch (Tab)
            { 
                case 0:
                    ChoixType = 0;
                    break;
                
                case 1:
                    ChoixType = 1;
                    break;
                
                case 2:
                    ChoixType = 2;
                    break;
            }
        }


        #region Private stuff

        /// <summary>
        /// Clears the rows and the ligand/metal list, then offers the PL names for the PL types or
        /// the PM names for the PM types. The acid and hydroxide types get no such choice.
        /// </summary>
        private void updateChoix()
        {
            SelectionRepartitionListe.Clear();
            listeChoixLM.Clear();
            SelectedChoixLM = "";

            switch ((REPARTITION)ChoixType)
            { 
                case REPARTITION.ACIDE:
                    break;
                case REPARTITION.CPLX_PL:
                case REPARTITION.PCPT_PL:
                    foreach (string s in listeChoixPL)
                        listeChoixLM.Add(s);
                    break;

                case REPARTITION.CPLX_PM:
                case REPARTITION.PCPT_PM:
                    foreach (string s in listeChoixPM)
                        listeChoixLM.Add(s);
                    break;

                case REPARTITION.PCPT_PH:
                    break;
            }


            RaisePropertyChanged("ListeChoixLM");
            RaisePropertyChanged("SelectionRepartitionListe");
        }

        /// <summary>
        /// Fills the rows for the current type from one of four sources: cached acid-base rows,
        /// cached hydroxide rows, complexes of the chosen ligand labelled by cation, or complexes
        /// of the chosen metal labelled by ligand. updateNames sets the matching column headers.
        /// </summary>
        private void updateChoixLM()
        {
            SelectionRepartitionListe.Clear();
            
            List<Cplx> cplxs;
            
            switch ((REPARTITION)ChoixType)
            {
                case REPARTITION.ACIDE:
                    updateNames(false);
                    foreach (SelectionRepartition sr in listeAcidesBases)
                        SelectionRepartitionListe.Add(sr);
                    break;

                case REPARTITION.PCPT_PH:
                    updateNames(true);
                    foreach (SelectionRepartition sr in listeHydroxydes)
                        SelectionRepartitionListe.Add(sr);
                    break;

                case REPARTITION.CPLX_PL:
                case REPARTITION.PCPT_PL:
                    updateNames(true);
                    // These rows are new objects on each call, so their checks and quantities are
                    // lost when the choice changes.
                    cplxs = ChimSolDB.GetCplxListeMWithL(SelectedChoixLM);
                    foreach (Cplx cplx in cplxs)
                    {
                        SelectionRepartitionListe.Add(new SelectionRepartition(cplx.FormuleCation, 0.1, false)
                        {
                            K0 = cplx.PKs,
                            K1 = cplx.LogBeta1,
                            K2 = cplx.LogBeta2,
                            K3 = cplx.LogBeta3,
                            K4 = cplx.LogBeta4,
                            K5 = cplx.LogBeta5,
                            K6 = cplx.LogBeta6
                        });
                    }
                    break;

                case REPARTITION.CPLX_PM:
                case REPARTITION.PCPT_PM:
                    updateNames(true);
                    cplxs = ChimSolDB.GetCplxListeLWithM(SelectedChoixLM);
                    foreach (Cplx cplx in cplxs)
                    {
                        SelectionRepartitionListe.Add(new SelectionRepartition(cplx.FormuleLigand, 0.1, false)
                        {
                            K0 = cplx.PKs,
                            K1 = cplx.LogBeta1,
                            K2 = cplx.LogBeta2,
                            K3 = cplx.LogBeta3,
                            K4 = cplx.LogBeta4,
                            K5 = cplx.LogBeta5,
                            K6 = cplx.LogBeta6
                        });
                    }
                    break;
            }



            RaisePropertyChanged("SelectionRepartitionListe");
        }

        /// <summary>
        /// Sets UseBeta and the K0–K6 headers: pKs and log(Beta1..6) for complexes, or pKa1–pKa4
        /// for acids with the last three headers blank.
        /// </summary>
        private void updateNames(bool forCplx)
        {
            UseBeta = forCplx;
            K0Str = forCplx ? "pKs" : "pKa1";
            K1Str = forCplx ? "log(Beta1)" : "pKa2";
            K2Str = forCplx ? "log(Beta2)" : "pKa3";
            K3Str = forCplx ? "log(Beta3)" : "pKa4";
            K4Str = forCplx ? "log(Beta4)" : "";
            K5Str = forCplx ? "log(Beta5)" : "";
            K6Str = forCplx ? "log(Beta6)" : "";
        }
        #endregion

    }




}

/*
 * Backs an editor for potential–pH and potential–pX diagrams. It keeps the diagram as one of three
 * kinds, chosen by Tab: computed from a list of redox systems, drawn by hand, or stored as an
 * image. Prepare copies an existing DiagrammeEpH into the editor, and Finalise writes the editor
 * state back according to Tab, so Prepare should run before editing and Finalise before saving.
 * Each system row carries an Info string made of four "DATA"-separated sections: participation
 * flags, half-couple E0 values, pKa values and complex constants. updateSysteme builds a default
 * Info from the database, updateSystemeBox decodes it into four editable lists when a row is
 * selected, and ExecuteValiderModif encodes those lists back into Info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using JalteNex.Speech;
using TelriTia;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using TelbeTra;
using System.Windows.Controls;
using EvroZa;
using Microsoft.Win32;
using Simulation;
using JalteNex;
using ChimSol;
using ChimPackPro.DataBase;

namespace ChimPackPro
{
    /// <summary>
    /// Fills the hooks of the base editor (update, clearing, system add and remove, validation) for
    /// potential–pX diagrams, and adds the system and constant lists this editor needs.
    /// </summary>
    public class DlogEditeurEpHViewModel : DlogEditeurEditeurViewModel
    {
        /// <summary>
        /// Holds the diagram lists read from ChimPackDB, plus the collection, personal and student
        /// lists for the "TableEpH" table.
        /// </summary>
        public ListeHelper ListeHelper { get; set; }

        public DlogEditeurEpHViewModel()
            : base()
        {
            // Must be set before Graphe2DVM is built below, because the identifier is passed to
            // its constructor.
            this.GrapheIdentifier = "EditeurEpH";

            // The DiagrammeEpH property casts Simulation, so anything later assigned to Simulation
            // must be a DiagrammeEpH.
            this.Simulation = new DiagrammeEpH();

            // Default axes: pH from 0 to 14 on X and potential E from -1 to 2 on Y.
            this.XMin = 0;
            this.XMax = 14;
            this.YMin = -1;
            this.YMax = 2;
            this.XLabel = "pH";
            this.YLabel = "E";

            this.Graphe2DVM = new EvroZa.Graphe2DViewModel(GrapheIdentifier, "Diagramme potentiel-pH", this.XLabel,
                new EvroZa.EchelleParam() { Echelle = ECHELLE.IMPOSE, Min = this.XMin, Max = this.XMax },
                this.YLabel,
                new EvroZa.EchelleParam(this.YMin, this.YMax),
                GRANDEUR_AXE_YY.NONTRACE,
                "",
                null);

            // Widens both imposed scales by 0.01 on each side: X runs from -0.01 to 14.01 and Y
            // from -1.01 to 2.01.
            this.Graphe2DVM.EchelleX.Impose(this.XMin - 0.01, this.XMax + 0.01);
            this.Graphe2DVM.EchelleY.Impose(this.YMin - 0.01, this.YMax + 0.01);

            this.ListeHelper = new ListeHelper();

            // The potential–pH and potential–pX diagram lists come straight from ChimPackDB, while
            // the next three lists are read for the "TableEpH" table.
            this.ListeHelper.ListeEpH = ChimPackDB.ListeDiagrammeEpH;
            this.ListeHelper.ListeEpX = ChimPackDB.ListeDiagrammeEpX;

            this.ListeHelper.ListeCollection = ChimPackDB.GetListeCollection("TableEpH");
            this.ListeHelper.ListePersonnel = ChimPackDB.GetListePersonnel("TableEpH");
            this.ListeHelper.ListeEleve = ChimPackDB.GetListeEleve("TableEpH");

            // Index 0 means a pH diagram. The other six entries are pX quantities whose Info is
            // the species formula, and whose label is "p(" + Info + ")". Prepare and
            // updatePageSimulation find an entry by rebuilding that label from Grandeur, so label
            // and Info must stay in step.
            this.comboPX = new List<ComboBoxItemString>();
            // k gives each item an ComboBoxItemIndice equal to its position, which Prepare assigns
            // to IndicePX and Finalise uses to index comboPX.
            int k = 0;
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "pH", Info = "pH" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(Cl-)", Info = "Cl-" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(I-)", Info = "I-" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(CN-)", Info = "CN-" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(SCN-)", Info = "SCN-" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(S2-)", Info = "S2-" });
            this.comboPX.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "p(NH3)", Info = "NH3" });

            this.ComboSystemes = new List<ComboBoxItemString>();
            k = 0;
            // Index 0 is a "???" placeholder, so real systems start at index 1.
            this.ComboSystemes.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = "???" });
            foreach (string c in ChimSolDB.GetListeSystemesRedox())
            {
                // k is incremented only for added entries, so skipping "Eau" keeps the indices
                // contiguous.
                if (c != "Eau")
                {
                    this.ComboSystemes.Add(new ComboBoxItemString() { ComboBoxItemIndice = k++, ComboBoxItemLabel = c });
                }
            }

            // Assigned through the field, before SelectedSystemeIndex, so the setter's call to
            // updateSystemeBox finds a list.
            systemeListe = new ObservableCollection<ItemRedox>();
            // With -1, updateSystemeBox only hides the box and returns early. It therefore never
            // reaches the four detail lists, which are created just below.
            this.SelectedSystemeIndex = -1;
            this.CheckH2O = false;
            this.IsEPH = true;
            // "OH-" is the complexing species for pH mode, the same value updatePX gives for
            // IndicePX 0.
            this.xID = "OH-";

            this.degreListe = new ObservableCollection<ItemDegre>();
            this.demiCoupleListe = new ObservableCollection<ItemDemiCouple>();
            this.acideBaseListe = new ObservableCollection<ItemAcideBase>();
            this.cplxPcptListe = new ObservableCollection<ItemCplxPcpt>();

            this.update();
            
        }

        protected override void update()
        {
            base.update();
        }

        protected override void ExecuteEffacerSimulation()
        {
            base.ExecuteEffacerSimulation();
            // The base clears the simulation first, then doInitialise runs.
            doInitialise();
        }

        protected override void ExecuteEffacerSysteme()
        {
            // CanEffacerSysteme enables this only when the list has at least one system.
            this.SystemeListe.Clear();
        }

        protected override void ExecuteSupprimerSysteme()
        {
            // CanSupprimerSysteme checks only the lower bound; the upper bound checked here keeps
            // RemoveAt from throwing on an index past the end.
            if (SelectedSystemeIndex >= 0 && SelectedSystemeIndex < SystemeListe.Count)
            {
                SystemeListe.RemoveAt(SelectedSystemeIndex);
            }
        }

        protected override void ExecuteAjouterSysteme()
        {
        }

        /// <summary>
        /// Encodes the four edited lists of the selected system back into its Info as "DATA" flags
        /// "DATA" half-couples "DATA" acid-base "DATA" complexes, which is the layout
        /// updateSystemeBox decodes. For example, three degrees d1, d2, d3 with Participe true,
        /// true, false give flags "0_1_1". updateSystemeBox reads flag count-1-j for row j, so d1
        /// gets "1" back. Requires SelectedSystemeIndex to point at an existing row.
        /// </summary>
        protected override void ExecuteValiderModif()
        {
            string info = "DATA";
            string s = "";
            // The flags are written from the highest degree down, the order PotpH reads them in.
            foreach (ItemDegre item in DegreListe.Reverse())
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s += "_";
                }
                s += item.Participe ? "1" : "0";
            }
            info += s;
            info += "DATA";

            s = "";
            foreach (ItemDemiCouple item in DemiCoupleListe)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s += "_";
                }
                // Each entry is "Idx:E0". updateSystemeBox matches entries to equations by
                // position and reads only the value after the first ":".
                s += item.Idx + ":" + item.E0.ToString();
            }
            info += s;
            info += "DATA";

            s = "";
            foreach (ItemAcideBase item in AcideBaseListe)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s += "_";
                }
                // Written as Idx:pKa1:pKa2:pKa3:pKa4. The decoder reads fields 1 to 4 by position,
                // so this field order must not change.
                s += item.Idx + ":" + item.PKa1.ToString() + ":" + item.PKa2.ToString() + ":" + item.PKa3.ToString() + ":" + item.PKa4.ToString();
            }
            info += s;
            info += "DATA";

            s = "";
            foreach (ItemCplxPcpt item in CplxPcptListe)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s += "_";
                }
                // Written as Idx:pKs:logβ1…logβ6, eight fields in all. The decoder reads fields 1
                // to 7 by position.
                s += item.Idx + ":" + item.PKs.ToString() + ":" + item.LogBeta1.ToString() + ":" + item.LogBeta2.ToString() + ":" + item.LogBeta3.ToString() + ":" + item.LogBeta4.ToString() + ":" + item.LogBeta5.ToString() + ":" + item.LogBeta6.ToString();
            }
            info += s;

            SystemeListe[SelectedSystemeIndex].Info = info;
            // Setting -1 runs updateSystemeBox, which hides the edit box.
            SelectedSystemeIndex = -1;
        }

        protected override void ExecuteAnnulerModif()
        {
            // Discards the edits: the detail lists are rebuilt from the unchanged Info the next
            // time a system is selected.
            SelectedSystemeIndex = -1;
        }

        protected override bool CanEffacerSysteme()
        {
            return SystemeListe.Count > 0;
        }

        protected override bool CanSupprimerSysteme()
        {
            return SelectedSystemeIndex >= 0;
        }


        private int selectedIndex;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        private object selectedItem;
        /// <summary>
        /// The value is a diagram title. The diagram is fetched from ChimPackDB, computed with
        /// Simuler, and shown through updatePageSimulation. The field is reset to null before
        /// notifying, so bindings read back null and picking the same title again reaches this
        /// setter again. The cast needs a string item.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // ChimPackDB.DiagrammeEpHByTitre must return a DiagrammeEpH, since the next
                    // line uses the casting DiagrammeEpH property.
                    this.Simulation = ChimPackDB.DiagrammeEpHByTitre((string)value);
                    this.DiagrammeEpH.Simuler();
                    updatePageSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private List<ComboBoxItemString> comboPX;
        public List<ComboBoxItemString> ComboPX
        {
            get { return comboPX; }
            set
            {
                this.comboPX = value;
                this.Modif = true;
                RaisePropertyChanged("ComboPX");
            }
        }

        private int indicePX;
        /// <summary>
        /// Each assignment runs updatePX, which resets IsEPH and xID and may clear CheckH2O. Any
        /// value other than 0 must be a valid comboPX index, because updatePX reads that entry.
        /// </summary>
        public int IndicePX
        {
            get { return this.indicePX; }
            set
            {
                this.indicePX = value;
                updatePX();
                this.Modif = true;
                RaisePropertyChanged("IndicePX");
            }
        }

        private ObservableCollection<ItemRedox> systemeListe;
        public ObservableCollection<ItemRedox> SystemeListe
        {
            get { return systemeListe; }
            set
            {
                systemeListe = value;
                RaisePropertyChanged("SystemeListe");
            }
        }

        private int selectedSystemeIndex;
        /// <summary>
        /// Every assignment rebuilds the detail lists from the row's Info, so unsaved edits in
        /// those lists are lost.
        /// </summary>
        public int SelectedSystemeIndex
        {
            get { return selectedSystemeIndex; }
            set
            {
                selectedSystemeIndex = value;
                updateSystemeBox();
                RaisePropertyChanged("SelectedSystemeIndex");
            }
        }

        private bool checkH2O;
        /// <summary>
        /// Marks the editor as modified. updatePX forces this back to false whenever a pX quantity
        /// other than pH is chosen.
        /// </summary>
        public bool CheckH2O
        {
            get { return checkH2O; }
            set
            {
                checkH2O = value;
                this.Modif = true;
                RaisePropertyChanged("CheckH2O");
            }
        }

        private bool isEPH;
        public bool IsEPH
        {
            get { return isEPH; }
            set
            {
                isEPH = value;
                this.Modif = true;
                RaisePropertyChanged("IsEPH");
            }
        }

        private ObservableCollection<ItemDegre> degreListe;
        public ObservableCollection<ItemDegre> DegreListe
        {
            get { return degreListe; }
            set
            {
                degreListe = value;
                RaisePropertyChanged("DegreListe");
            }
        }

        private int selectedDegreIndex;
        public int SelectedDegreIndex
        {
            get
            {
                return selectedDegreIndex;
            }
            set
            {
                selectedDegreIndex = value;
                RaisePropertyChanged("SelectedDegreIndex");
            }
        }

        private ObservableCollection<ItemDemiCouple> demiCoupleListe;
        public ObservableCollection<ItemDemiCouple> DemiCoupleListe
        {
            get
            {
                return demiCoupleListe;
            }
            set
            {
                demiCoupleListe = value;
                RaisePropertyChanged("DemiCoupleListe");
            }
        }

        private ObservableCollection<ItemAcideBase> acideBaseListe;
        public ObservableCollection<ItemAcideBase> AcideBaseListe
        {
            get
            {
                return acideBaseListe;
            }
            set
            {
                acideBaseListe = value;
                RaisePropertyChanged("AcideBaseListe");
            }
        }

        private ObservableCollection<ItemCplxPcpt> cplxPcptListe;
        public ObservableCollection<ItemCplxPcpt> CplxPcptListe
        {
            get
            {
                return cplxPcptListe;
            }
            set
            {
                cplxPcptListe = value;
                RaisePropertyChanged("CplxPcptListe");
            }
        }

        /// <summary>
        /// Formula of the species the complexes are looked up with: "OH-" in pH mode, otherwise the
        /// formula of the chosen pX species.
        /// </summary>
        private string xID;

        private int selectedDemiCoupleIndex;
        public int SelectedDemiCoupleIndex
        {
            get
            {
                return selectedDemiCoupleIndex;
            }
            set
            {
                selectedDemiCoupleIndex = value;
                RaisePropertyChanged("SelectedDemiCoupleIndex");
            }
        }

        private int selectedAcideBaseIndex;
        public int SelectedAcideBaseIndex
        {
            get
            {
                return selectedAcideBaseIndex;
            }
            set
            {
                selectedAcideBaseIndex = value;
                RaisePropertyChanged("SelectedAcideBaseIndex");
            }
        }

        private int selectedCplxPcptIndex;
        public int SelectedCplxPcptIndex
        {
            get
            {
                return selectedCplxPcptIndex;
            }
            set
            {
                selectedCplxPcptIndex = value;
                RaisePropertyChanged("SelectedCplxPcptIndex");
            }
        }

        /// <summary>
        /// The explicit cast throws if Simulation holds another type. A null Simulation gives null,
        /// which Prepare checks.
        /// </summary>
        public DiagrammeEpH DiagrammeEpH { get { return (DiagrammeEpH)this.Simulation; } }

        /// <summary>
        /// Only clears the modified flag; no field is reloaded.
        /// </summary>
        protected override void restaure()
        {
            this.Modif = false;
        }

        /// <summary>
        /// Copies the current DiagrammeEpH into the editor and picks the tab from its origin.
        /// Nothing happens when the diagram or its Contenu is null, even for constructed or image
        /// diagrams.
        /// </summary>
        public void Prepare()
        {
            if (this.DiagrammeEpH == null || this.DiagrammeEpH.Contenu == null)
            {
                return;
            }
            this.Titre = this.Simulation.Titre;
            switch (((Simulation.Simulation)DiagrammeEpH).OrigineSimulation)
            {
                case ORIGINE_SIMULATION.SIMULATION:
                    this.Tab = 0;
                    this.CheckH2O = this.DiagrammeEpH.FlagEau;
                    this.IsEPH = this.DiagrammeEpH.IsEPH;
                    // When the diagram is not a pH diagram, the matching entry is found by
                    // rebuilding its label. For example, Grandeur "CN-" gives "p(CN-)", which is
                    // index 3. An unknown Grandeur falls back to 0, which makes updatePX treat the
                    // diagram as pH. Because CheckH2O was set just above, a pX index here clears
                    // it again through updatePX.
                    if (this.DiagrammeEpH.IsEPH)
                    {
                        this.IndicePX = 0;
                    }
                    else
                    {
                        int idx = -1;
                        string s = "p(" + this.DiagrammeEpH.Grandeur + ")";
                        foreach (ComboBoxItemString item in this.comboPX)
                        {
                            if (item.ComboBoxItemLabel == s)
                            {
                                idx = item.ComboBoxItemIndice;
                            }
                        }
                        if (idx < 0) { idx = 0; }
                        this.IndicePX = idx;
                    }

                    this.SystemeListe.Clear();
                    // Contenu holds one entry per system separated by "$"; each entry is
                    // systemID#concentration with an optional third "#" field holding the Info
                    // string, whose constants' keys hold "#" too (Fe3+#Fe2+).
                    string[] sa = this.DiagrammeEpH.Contenu.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in sa)
                    {
                        string[] sa2 = str.Split(new[] { '#' }, 3);
                        // The stored number has "." turned into "," before parsing, so "0.01"
                        // reaches double.Parse as "0,01". Every entry needs at least one "#", or
                        // sa2[1] throws.
                        double val = double.Parse(sa2[1].Replace(".", ","));
                        // The system is resolved by its ID: its formula is shown in the list, and
                        // EspeceRefID becomes the row's IDx for database lookups.
                        SystemeRedox sred = ChimSolDB.SystemeRedoxByID(sa2[0]);
                        string idv = sred.EspeceRefID;
                        ItemRedox ir = new ItemRedox(sred.Formule, val, idv);
                        ir.Info = sa2.Count() == 3 ? sa2[2] : "";
                        this.SystemeListe.Add(ir);
                    }
                    break;
                case ORIGINE_SIMULATION.CONSTRUCTION:
                    // Each compiled line is "#"-separated. Contains is tested in order, so a line
                    // goes to the first branch whose keyword appears anywhere in it.
                    this.Tab = 1;
                    foreach (string str in ((Simulation.Simulation)DiagrammeEpH).CompileConstruction)
                    {
                        string[] sa1 = str.Split('#');
                        if (str.Contains("AXE_X"))
                        {
                            // Axis lines are KEY#min#max#label, the form Finalise writes.
                            this.XMin = double.Parse(sa1[1].Replace(".", ","));
                            this.XMax = double.Parse(sa1[2].Replace(".", ","));
                            this.XLabel = sa1[3];
                        }
                        else if (str.Contains("AXE_Y"))
                        {
                            this.YMin = double.Parse(sa1[1].Replace(".", ","));
                            this.YMax = double.Parse(sa1[2].Replace(".", ","));
                            this.YLabel = sa1[3];
                        }
                        else if (str.Contains("LABEL"))
                        {
                            // The whole line is passed on to the base to rebuild that construction
                            // element.
                            executeAjouterLabel(str);
                        }
                        else if (str.Contains("EQUATIONDROITE"))
                        {
                            executeAjouterDroite(str);
                        }
                        else if (str.Contains("SEGMENTS"))
                        {
                            executeAjouterSegments(str);
                        }
                    }
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    this.Tab = 2;
                    // GetPicture returns a success flag and the image; Img changes only when the
                    // flag is true.
                    var v = this.Simulation.GetPicture();
                    if (v.Item1)
                    {
                        this.Img = v.Item2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the editor state back into the diagram according to Tab: 0 for computed, 1 for
        /// hand-built, 2 for image. Other Tab values change nothing.
        /// </summary>
        public void Finalise()
        {
            switch (this.Tab)
            {
                case 0:
                    ((Simulation.Simulation)DiagrammeEpH).OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
                    ((Simulation.Simulation)DiagrammeEpH).Titre = this.Titre;
                    this.DiagrammeEpH.FlagEau = this.CheckH2O;
                    // For index 0 the Info is "pH"; otherwise it is the species formula, the text
                    // Prepare wraps in "p(…)" to find the entry again.
                    this.DiagrammeEpH.Grandeur = (string)comboPX[this.IndicePX].Info;
                    string s = "";
                    foreach (ItemRedox item in this.SystemeListe)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            s += "$";
                        }
                        // Systems are saved by their ID and reloaded by it in Prepare (S2O3 shares
                        // sulfur's symbol), so each formula in the list must resolve to a redox system.
                        s += ChimPackDB.SystemeRedoxByFormule(item.Systeme).EspeceRefID;
                        s += "#";
                        s += item.Concentration.ToString();
                        // The result is "<ID>#<concentration>[#<Info>]" for each system, joined by
                        // "$", with the Info part only when it is non-empty. This is the layout
                        // Prepare splits.
                        if (!string.IsNullOrEmpty(item.Info)) { s += "#" + item.Info; }
                    }
                    this.DiagrammeEpH.Contenu = s;
                    break;

                case 1:
                    ((Simulation.Simulation)DiagrammeEpH).OrigineSimulation = ORIGINE_SIMULATION.CONSTRUCTION;
                    ((Simulation.Simulation)DiagrammeEpH).Titre = this.Titre;
                    // These axis lines are parsed back in Prepare by the AXE_X and AXE_Y branches.
                    string s1 = "AXE_X#" + this.XMin.ToString() + "#" + this.XMax.ToString() + "#" + this.XLabel;
                    string s2 = "AXE_Y#" + this.YMin.ToString() + "#" + this.YMax.ToString() + "#" + this.YLabel;
                    // Validation runs before Compile. The two axis lines are appended after the
                    // compiled constructions.
                    this.Graphe2DVM.ExecuteValidationOutils(MESSAGE_CONSTRUCTION.aucun);
                    ((Simulation.Simulation)DiagrammeEpH).CompileConstruction = this.Graphe2DVM.HardConstructions.Compile();
                    ((Simulation.Simulation)DiagrammeEpH).CompileConstruction.Add(s1);
                    ((Simulation.Simulation)DiagrammeEpH).CompileConstruction.Add(s2);
                    break;

                case 2:
                    ((Simulation.Simulation)DiagrammeEpH).OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                    // Only the origin changes; the title and the other diagram data are left as
                    // they are.
                    break;
            }
        }

        protected override void initialiseSimulation()
        {

            // Resets the pX choice to pH. The system list is cleared only on the computed-diagram
            // tab.
            this.IndicePX = 0;
            if (this.Tab == 0)
            {
                this.SystemeListe.Clear();
            }
        }

        /// <summary>
        /// Fills the page from a diagram that has just been computed, reading its PotpHListe
        /// instead of parsing Contenu. Rows are created without Info. Unlike Prepare, CheckH2O is
        /// assigned after IndicePX, so updatePX does not clear a FlagEau of true here.
        /// </summary>
        private void updatePageSimulation()
        {
            this.Titre = ((Simulation.Simulation)DiagrammeEpH).Titre;

            this.IsEPH = this.DiagrammeEpH.IsEPH;
            if (this.DiagrammeEpH.IsEPH)
            {
                this.IndicePX = 0;
            }
            else
            {
                int idx = -1;
                string s = "p(" + this.DiagrammeEpH.Grandeur + ")";
                foreach (ComboBoxItemString item in this.comboPX)
                {
                    if (item.ComboBoxItemLabel == s)
                    {
                        idx = item.ComboBoxItemIndice;
                    }
                }
                if (idx < 0) { idx = 0; }
                this.IndicePX = idx;
            }

            this.SystemeListe.Clear();
            this.CheckH2O = this.DiagrammeEpH.FlagEau;

            foreach (var item in this.DiagrammeEpH.PotpHListe)
            {
                this.SystemeListe.Add(new ItemRedox(ChimSolDB.SystemeRedoxByID(item.RefRedoxID).Formule, item.C0, item.RefRedoxID));
            }
        }

        private void updatePX()
        {
            // For example, IndicePX 6 gives IsEPH false, clears CheckH2O, and sets xID to the
            // formula of the species found for "NH3". Already stored Info strings are not rebuilt
            // when xID changes.
            this.IsEPH = this.IndicePX == 0;
            if (!IsEPH && this.CheckH2O)
            {
                this.CheckH2O = false;
            }
            this.xID = this.IndicePX == 0 ? "OH-" : ChimSolDB.EspeceByFormule((string)comboPX[indicePX].Info).Formule;
        }

        /// <summary>
        /// Adds the system chosen in ComboSystemes with a default Info built from the database,
        /// then selects it.
        /// </summary>
        protected override void updateSysteme()
        {
            SystemeRedox sysRedox = ChimPackDB.SystemeRedoxByFormule(this.ComboSystemes[this.IndiceSysteme].ComboBoxItemLabel);
            string info = "";
            // Silver with OH- or NH3 gets a fixed Info string instead of one built from the
            // database.
            if (sysRedox.Symbole == "Ag" && this.xID == "OH-")
            {
                info = "DATA1_1DATA50060:0,8DATA6:0:0:0:0_5:0:0:0:0DATA6002:7,6:0:0:0:0:0:0";
            }
            else if (sysRedox.Symbole == "Ag" && this.xID == "NH3")
            {
                info = "DATA1_1DATA50060:0,8DATA6:0:0:0:0_5:0:0:0:0DATA6016:0:0:7,2:0:0:0:0";
            }
            else
            {
                string flag = "1";
                // For sulfur the participation flags are given explicitly as seven values, from the
                // highest degree down as PotpH reads them (the simplified sulfur diagram's); every
                // other system starts with a single "1", and degrees beyond the stored flags
                // default to participating in updateSystemeBox.
                if (sysRedox.Symbole == "S") { flag = "0_0_0_1_0_1_1"; }
                info = "DATA" + flag + "DATA";
                EspeceListe el = ChimSolDB.GetEspeceListeByRefRedoxID(sysRedox.EspeceRefID);
                // Each redox equation of the system adds "_<redox ID>:<E0>".
                foreach (var v in ChimSolDB.EquationRedoxListeByRefRedoxID(sysRedox.EspeceRefID, true))
                {
                    info += "_" + ChimSolUtil.CalculRedoxID(v.FormuleRed, v.FormuleOx) + ":" + v.E0;
                }
                info += "DATA";
                foreach (var v in el)
                {
                    // Each species adds "_Formule:pKa1:pKa2:pKa3:pKa4" in the order of the species
                    // list, the same order updateSystemeBox matches by position.
                    info += "_" + v.Formule + ":" + v.PKa1 + ":" + v.PKa2 + ":" + v.PKa3 + ":" + v.PKa4;
                }
                info += "DATA";
                foreach (var v in el)
                {
                    // Only species that have a complex with xID add an entry, so this section can
                    // be shorter than the species list.
                    if (!string.IsNullOrEmpty(ChimSolDB.ExisteCplxByID(v.Formule, this.xID, true)))
                    {
                        Cplx cpx = ChimSolDB.GetCplxByID(v.Formule, this.xID, true);
                        info += "_" + cpx.CplxID + ":" + cpx.PKs + ":" + cpx.LogBeta1 + ":" + cpx.LogBeta2 + ":" + cpx.LogBeta3 + ":" + cpx.LogBeta4 + ":" + cpx.LogBeta5 + ":" + cpx.LogBeta6;
                    }
                }
                // Removes the "_" each loop puts before the first item of its section. For
                // example, "DATA1DATA_A:x_B:y" becomes "DATA1DATAA:x_B:y". A section with no items
                // stays as "DATADATA".
                info = info.Replace("DATA_", "DATA");
            }
            // A new system starts at concentration 0.01. Selecting it on the next line opens the
            // box and decodes this Info.
            this.SystemeListe.Add(new ItemRedox(this.ComboSystemes[this.IndiceSysteme].ComboBoxItemLabel, 0.01, sysRedox.EspeceRefID, info));
            this.SelectedSystemeIndex = this.SystemeListe.Count - 1;
        }

        /// <summary>
        /// Rebuilds the four detail lists for the selected row by pairing the Info sections with
        /// database lists by position. Equations are paired with section 1 and species with
        /// sections 0 and 2, while complexes take section 3 entries in order. Where an entry is
        /// missing, the database value is used. The key before the first ":" of each entry is not
        /// compared.
        /// </summary>
        private void updateSystemeBox()
        {
            this.AfficheSystemeBox = this.SelectedSystemeIndex >= 0;
            if (this.SelectedSystemeIndex < 0) { return; }
            this.BoxHeader = "Caractéristiques du système : " + this.SystemeListe[this.SelectedSystemeIndex].Systeme;
            this.DegreListe.Clear();
            this.DemiCoupleListe.Clear();
            this.AcideBaseListe.Clear();
            this.CplxPcptListe.Clear();
            // Sections are read by position: 0 holds flags, 1 half-couples, 2 acid-base constants
            // and 3 complexes. A missing section leaves its array null.
            string[] ss = JalteNex.StringUtil.DecompileString(this.SystemeListe[this.SelectedSystemeIndex].Info, "DATA");
            string[] ss0 = ss.Count() > 0 ? JalteNex.StringUtil.DecompileString(ss[0], "_") : null;
            string[] ss1 = ss.Count() > 1 ? JalteNex.StringUtil.DecompileString(ss[1], "_") : null;
            string[] ss2 = ss.Count() > 2 ? JalteNex.StringUtil.DecompileString(ss[2], "_") : null;
            string[] ss3 = ss.Count() > 3 ? JalteNex.StringUtil.DecompileString(ss[3], "_") : null;

            // The row's IDx, which is the system's EspeceRefID, is the key for both the species
            // list and the equation list.
            EspeceListe el = ChimSolDB.GetEspeceListeByRefRedoxID(this.SystemeListe[this.SelectedSystemeIndex].IDx);
            EquationRedoxListe el1 = ChimSolDB.EquationRedoxListeByRefRedoxID(this.SystemeListe[this.SelectedSystemeIndex].IDx, true);
            int j = 0;
            foreach (EquationRedox v in el1)
            {

                if (ss1 != null && j < ss1.Count())
                {
                    string[] s = JalteNex.StringUtil.DecompileString(ss1[j],":");
                    // Only the E0 value comes from the stored entry. The ID, formulas and
                    // half-equation always come from the database equation.
                    this.DemiCoupleListe.Add(new ItemDemiCouple(ChimSolUtil.CalculRedoxID(v.FormuleRed, v.FormuleOx), v.FormuleOx, v.FormuleRed, v.DemiEquation, double.Parse(s[1])));
                }
                else
                {
                    this.DemiCoupleListe.Add(new ItemDemiCouple(ChimSolUtil.CalculRedoxID(v.FormuleRed, v.FormuleOx), v.FormuleOx, v.FormuleRed, v.DemiEquation, v.E0));
                }
                j++;
            }
            j = 0;
            foreach (Espece v in el)
            {
                // A degree with no stored flag counts as participating, so an empty or short first
                // section turns every degree on. The flags run from the highest degree down, so
                // the last one belongs to the lowest degree (as PotpH reads them).
                this.DegreListe.Add(new ItemDegre(v.Degre, v.Formule, ss0 != null && j < ss0.Count() ? ss0[ss0.Count() - 1 - j] == "1" : true));
                if (ss2 != null && j < ss2.Count())
                {
                    string[] s = JalteNex.StringUtil.DecompileString(ss2[j],":");
                    // Fields 1 to 4 are pKa1 to pKa4, matching the order ExecuteValiderModif
                    // writes.
                    this.AcideBaseListe.Add(new ItemAcideBase(v.Formule, v.Formule, double.Parse(s[1]), double.Parse(s[2]), double.Parse(s[3]), double.Parse(s[4])));
                }
                else
                {
                    this.AcideBaseListe.Add(new ItemAcideBase(v.Formule, v.Formule, v.PKa1, v.PKa2, v.PKa3, v.PKa4));
                }
                // Complex rows exist only for species that have a complex with the current xID,
                // and ss3 holds one entry per row: a row reads the entry at the number of rows
                // made so far.
                if (!string.IsNullOrEmpty(ChimSolDB.ExisteCplxByID(v.Formule, this.xID, true)))
                {
                    Cplx cpx = ChimSolDB.GetCplxByID(v.Formule, this.xID, true);
                    if (ss3 != null && this.CplxPcptListe.Count < ss3.Count())
                    {
                        string[] s = JalteNex.StringUtil.DecompileString(ss3[this.CplxPcptListe.Count],":");
                        // Fields 1 to 7 are pKs and logβ1 to logβ6; the complex ID and species
                        // still come from the database.
                        this.CplxPcptListe.Add(new ItemCplxPcpt(cpx.CplxID , v.Formule, double.Parse(s[1]), double.Parse(s[2]), double.Parse(s[3]), double.Parse(s[4]), double.Parse(s[5]), double.Parse(s[6]), double.Parse(s[7])));
                    }
                    else
                    {
                        this.CplxPcptListe.Add(new ItemCplxPcpt(cpx.CplxID, v.Formule, cpx.PKs, cpx.LogBeta1, cpx.LogBeta2, cpx.LogBeta3, cpx.LogBeta4, cpx.LogBeta5, cpx.LogBeta6));
                    }
                }
                j++;
            }
        }

    }

    /// <summary>
    /// One row of the system list: displayed formula, concentration, reference ID used for database
    /// lookups, and the encoded Info of edited constants.
    /// </summary>
    public class ItemRedox
    {
        public string IDx { get; set; }
        public string Systeme { get; set; }
        public double Concentration { get; set; }
        public string Info { get; set; }
        public ItemRedox(string name, double c, string id, string participe = "")
        {
            this.Systeme = name;
            this.Concentration = c;
            this.IDx = id;
            this.Info = participe;
        }
    }

    /// <summary>
    /// One oxidation degree of a system. The degree is kept as text, and Participe is encoded as
    /// "1" or "0" in the Info flags.
    /// </summary>
    public class ItemDegre
    {
        public string Degre { get; set; }
        public string Reference { get; set; }
        public bool Participe { get; set; }
        public ItemDegre(double degre, string refer, bool participe = true)
        {
            this.Degre = degre.ToString();
            this.Reference = refer;
            this.Participe = participe;
        }
    }

    /// <summary>
    /// One half-couple with its editable E0. Idx is the ID from ChimSolUtil.CalculRedoxID and is
    /// written as the key of its Info entry.
    /// </summary>
    public class ItemDemiCouple
    {
        public string Oxydant { get; set; }
        public string Reducteur { get; set; }
        public string DemiCouple { get; set; }
        public double E0 { get; set; }
        public string Idx { get; set; }
        public ItemDemiCouple(string idx, string ox, string red, string couple, double e0)
        {
            this.Oxydant = ox;
            this.Reducteur = red;
            this.DemiCouple = couple;
            this.E0 = e0;
            this.Idx = idx;
        }
    }

    /// <summary>
    /// Acid-base constants for one species. In this editor Idx and Espece are both given the
    /// species formula.
    /// </summary>
    public class ItemAcideBase
    {
        public string Espece { get; set; }
        public double PKa1 { get; set; }
        public double PKa2 { get; set; }
        public double PKa3 { get; set; }
        public double PKa4 { get; set; }
        public string Idx { get; set; }
        public ItemAcideBase(string idx, string esp, double pka1, double pka2, double pka3, double pka4)
        {
            this.Espece = esp;
            this.PKa1 = pka1;
            this.PKa2 = pka2;
            this.PKa3 = pka3;
            this.PKa4 = pka4;
            this.Idx = idx;
        }
    }

    /// <summary>
    /// Solubility and complex constants for one species with the current xID. Idx is the complex ID
    /// from the database.
    /// </summary>
    public class ItemCplxPcpt
    {
        public string Espece { get; set; }
        public double PKs { get; set; }
        public double LogBeta1 { get; set; }
        public double LogBeta2 { get; set; }
        public double LogBeta3 { get; set; }
        public double LogBeta4 { get; set; }
        public double LogBeta5 { get; set; }
        public double LogBeta6 { get; set; }
        public string Idx { get; set; }
        public ItemCplxPcpt(string idx, string esp, double pks, double logBeta1, double logBeta2, double logBeta3, double logBeta4, double logBeta5, double logBeta6)
        {
            this.Espece = esp;
            this.PKs = pks;
            this.LogBeta1 = logBeta1;
            this.LogBeta2 = logBeta2;
            this.LogBeta3 = logBeta3;
            this.LogBeta4 = logBeta4;
            this.LogBeta5 = logBeta5;
            this.LogBeta6 = logBeta6;
            this.Idx = idx;
        }
    }
}

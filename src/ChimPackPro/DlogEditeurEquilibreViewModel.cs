using System.Runtime.CompilerServices;

using System.Windows.Input;

using GalaSoft.MvvmLight.CommandWpf;

using GalaSoft.MvvmLight.Messaging;

using System.Collections.ObjectModel;

using Thermo;

using System.Linq;

using System.Collections.Specialized;
using Classification;
using Composants;
using Simulation;
using System.Collections.Generic;
using System;
using JalteNex;

namespace ChimPackPro
{
    /// <summary>
    /// Classe DlogEditeurEquilibreViewModel associée à DlogEditeurEquilibre, sert à créer un nouvel équilibre ou à modifier un existant
    /// </summary>
    public class DlogEditeurEquilibreViewModel : DlogBaseViewModel
    {
        /// <summary>
        /// Backs the Choose command; the command parameter is a formula string that doChoose looks
        /// up in ThermoDB.
        /// </summary>
        private RelayCommand<string> doChooseImpl;
        /// <summary>
        /// Backs RevenirData298; its CanExecute follows DataChanged, so the command is enabled only
        /// after a value has been imposed on the working reaction.
        /// </summary>
        RelayCommand revenirData298Impl;
        /// <summary>
        /// Result object for Tab 0. The Equilibre setter fills it from a given object, and Finalise
        /// rebuilds it from the title and the working reaction.
        /// </summary>
        Equilibre equilibre;
        /// <summary>
        /// Working reaction of Tab 0. Entry i holds the species shown in display slot i+1 (Espece1,
        /// DfH1, …), because species are appended to it in the same order as they are added to
        /// especeListe.
        /// </summary>
        Reaction reaction;

        /// <summary>
        /// Order matters here: equilibre, reaction and especeListe must exist before doInitialise,
        /// because its Tab 0 branch clears all three. The fields set afterwards then overwrite
        /// whatever doInitialise left for Tabs 1 and 2.
        /// </summary>
        public DlogEditeurEquilibreViewModel()
        {
            equilibre = new Equilibre();
            reaction = new Reaction();
            // The CanExecute lambda is polled by the WPF command manager, so setting DataChanged
            // is enough to enable or disable the button.
            revenirData298Impl = new RelayCommand(() => doRevenirData298(), () => DataChanged);
            // The lambda accepts the string parameter, and doChoose takes it as an object and
            // casts it back to string.
            doChooseImpl = new RelayCommand<string>((parametre) => doChoose(parametre));

            // enregistrement des messages provenant d'objets quelconques
            Messenger.Default.Register<GenericMessage<string>>(this, (action) => doAction(action));

            // Must be created before doInitialise and before any call to addDataThermo, which uses
            // it to reject duplicate formulas.
            especeListe = new StringCollection();
            // Runs with whatever Tab the base class starts with. The Tab 0 branch leaves Modif
            // true and T at 298.
            doInitialise();
            // Cleared after initialisation so that a freshly opened dialog does not count as
            // modified.
            Modif = false;

            // Assigned to the field rather than the property, so the Equilibres setter and its
            // table messages do not run here.
            equilibres = new Equilibres();

            // Row-1 cell edits from the grid update QuantiteListe. This object also receives the
            // row-1 cell messages it sends itself, so values it publishes to that row are written
            // back into QuantiteListe as well.
            Messenger.Default.Register<GenericMessage<ADCelluleInfo>>(this, (parametre) => quantiteChanged(parametre));

            // Creates the remaining commands; their CanExecute lambdas read SelectedIndex,
            // EspecesString, Valide and Tab when the command manager polls them.
            prepareCommand();

            // Temperature has no equality check, so each assignment calls updateTemperature, which
            // does its work only when bloc is false.
            Temperature = 500.0;
            Pression = 1.0;
            Volume = 10.0;
            // Setting IsoV to true also sets isoP to false and IsoMachin to 1.
            IsoV = true;
            // On Tab 2 the Tester command stays disabled until executeValidationEspecesString
            // finds every typed species.
            Valide = false;

            // These assignments replace whatever doInitialise put into the two collections.
            reactionListe = new ObservableCollection<ReactionEntry>();

            quantiteListe = new ObservableCollection<QuantiteEspece>();

            // The reaction grid starts with three blank rows; ExecuteEffacerTout restores the same
            // three.
            for (int i = 0; i < 3; i++)
            {
                reactionListe.Add(new ReactionEntry());
            }

            // -1 means no row is selected, which disables SupprimerLigne and InsererLigne.
            SelectedIndex = -1;
            // Written to the field, so no change notification is raised during construction.
            especesString = "";

            // The display strings in SearchListe1 and the entries in searchListe are kept at the
            // same positions, so one index selects from both.
            searchListe1 = new ObservableCollection<string>();
            searchListe = new ThermoPackEntryList();
            // Column label for the constant; on Tab 1 updateTemperature replaces it with a label
            // that includes the current temperature.
            K0Str = "K°";
        }


        //*****************************************************
        // PROPRIETES
        //*****************************************************

        #region proprietes

        public Equilibre Equilibre
        {
            // Returns the working object; Finalise replaces it for Tab 0.
            get { return equilibre; }
            set
            {
                // The editor works on a new Equilibre built from the value, and _reserve holds a
                // second one that restaure sends back if editing is abandoned.
                equilibre = value == null ? new Equilibre() : new Equilibre(value);
                _reserve = new Equilibre(value);
                TitreEquilibre = equilibre.Titre;
                // Resets the Ellingham flag on the working reaction and recomputes which Cp fields
                // are visible.
                Ellingham = true;

                // Each incoming species goes through addDataThermo, which skips formulas already
                // listed and rebalances the equation. The balancing step resets N0 from the
                // coefficients and T to 298, so the loaded amounts and conditions are copied back
                // afterwards.
                if (value.Reaction.Count > 0)
                {
                    foreach (EspeceReaction i in value.Reaction)
                        addDataThermo(i);

                    // The species are rebuilt from their data: the reaction handed over keeps its
                    // starting amounts and conditions (T through T, which recalculates at T0).
                    for (int i = 0; i < reaction.Count && i < value.Reaction.Count; i++)
                        reaction[i].N0 = value.Reaction[i].N0;
                    // These conditions live on the working reaction itself, not on the display
                    // properties.
                    reaction.P0 = value.Reaction.P0;
                    reaction.V0 = value.Reaction.V0;
                    reaction.FlagIsoP = value.Reaction.FlagIsoP;
                    // The T setter calls updateDataDeT only when the value differs from the
                    // current T.
                    T = value.Reaction.T0;
                }

                // The property setters called during loading set Modif to true, so it is cleared
                // once the load is finished.
                Modif = false;
            }
        }

        /// <summary>
        /// Entry point for Tabs 1 and 2. It fills the species string, the reaction list, the
        /// quantities and the conditions from a given set, and keeps a second Equilibres in
        /// _reserve for restaure.
        /// </summary>
        public Equilibres Equilibres
        {
            get { return equilibres; }
            set
            {
                // As with Equilibre, the editor works on a new object built from the value,
                // separate from the one stored in _reserve.
                equilibres = value == null ? new Equilibres() : new Equilibres(value);
                _reserve = new Equilibres(value);

                TitreEquilibre = equilibres.Titre;

                // A species list means Tab 2 data. Each name is looked up at the current
                // Temperature, which is the value in effect before the conditions are restored
                // below.
                if (equilibres.Especes.Count > 0)
                {
                    EspecesString = "";
                    especesNames = new StringCollection();
                    dataThermoListe = new List<DataThermoNASA>();

                    foreach (string s in equilibres.Especes)
                    {
                        // A name that the NASA database does not return still goes into
                        // EspecesString and especesNames but gets no entry in dataThermoListe, so
                        // these lists can differ in length.
                        DataThermoNASA d = ThermoNASADB.GetDataThermoNASA(s, Temperature);

                        if (d != null)
                        {
                            dataThermoListe.Add(d);
                        }

                        // The "; " separator matches the parsing in
                        // executeValidationEspecesString, which removes spaces and splits on ';'.
                        // For example, "H2" then "O2" gives "H2; O2".
                        EspecesString += string.IsNullOrEmpty(EspecesString) ? "" : "; ";
                        EspecesString += s;
                        especesNames.Add(s);
                    }
                    // Valide is set without checking the lookups, unlike the explicit validation,
                    // which requires every name to be found.
                    Valide = true;
                }

                if (equilibres.Reactions.Count > 0)
                {
                    // A new collection is built from the stored entries, one ReactionEntry per
                    // stored entry.
                    ReactionListe = new ObservableCollection<ReactionEntry>();

                    foreach (ReactionEntry reactEntry in equilibres.Reactions)
                    {
                        ReactionListe.Add(new ReactionEntry(reactEntry));
                    }

                    RaisePropertyChanged("ReactionListe");
                }

                // The same QuantiteEspece objects held by equilibres.Quantites are added, so grid
                // edits that pass through quantiteChanged change those objects too.
                QuantiteListe = new ObservableCollection<QuantiteEspece>();

                // A set without quantities leaves QuantiteListe empty, and no table is sent below.
                if (equilibres.Quantites != null)
                {
                    foreach (QuantiteEspece i in equilibres.Quantites)
                        QuantiteListe.Add(i);
                }

                RaisePropertyChanged("QuantiteListe");

                // Species data uses the two-row "EditeurEquilibres" table (mu°/RT and n); reaction
                // data uses the one-row "EditeurEquilibres2" table. When both are present, the
                // species table wins.
                if (QuantiteListe.Count > 0)
                {
                    if (equilibres.Especes.Count > 0)
                        afficheTableEspeces();
                    else if (equilibres.Reactions.Count > 0)
                        afficheTableEspeces2();
                }

                // bloc keeps updateTemperature from revalidating reactions or resending cells
                // while the conditions are restored.
                bloc = true;
                Temperature = Equilibres.T;
                IsoP = Equilibres.IsoP;
                IsoV = !Equilibres.IsoP;
                // Only the quantity matching the stored mode is restored; the other one keeps its
                // current value.
                if (Equilibres.IsoP)
                    Pression = Equilibres.P;
                else
                    Volume = Equilibres.V;
                bloc = false;
            }
        }
        /// <summary>
        /// Sends the copy saved at load time back through Messenger, typed as whichever of the two
        /// classes it holds, with this object as sender. Nothing is sent if _reserve holds neither
        /// type.
        /// </summary>
        protected override void restaure()
        {
            // _reserve is set by whichever of the Equilibre or Equilibres setters ran last.
            if (_reserve is Equilibre)
            {
                Messenger.Default.Send<GenericMessage<Equilibre>>(new GenericMessage<Equilibre>(this, (Equilibre)_reserve));
            }
            else if (_reserve is Equilibres)
            {
                Messenger.Default.Send<GenericMessage<Equilibres>>(new GenericMessage<Equilibres>(this, (Equilibres)_reserve));
            }
        }
        /// <summary>
        /// Reacts to string commands from other objects. Messages whose Sender is not a Recipient
        /// are dropped.
        /// </summary>
        void doAction(GenericMessage<string> parametre)
        {
            // The "finalise" message sent below uses the constructor without a sender, so its
            // Sender is null and this same handler ignores it when it comes back.
            if (!(parametre.Sender is Recipient))
                return;

            switch (parametre.Content)
            {
                case "modif":
                    // Broadcasts "finalise" to other listeners before marking the edit as
                    // modified.
                    Messenger.Default.Send<GenericMessage<string>>(new GenericMessage<string>("finalise"));
                    Modif = true;
                    break;
            }
        }

        /// <summary>
        /// Writes the cell value into the quantity of the matching column. Row 1 is the n(initial)
        /// row of the two-row species table; row-0 cells, which carry the mu°/RT values and the
        /// single row of "EditeurEquilibres2", are not handled here.
        /// </summary>
        void quantiteChanged(GenericMessage<ADCelluleInfo> parametre)
        {
            // The message Identifier is not checked, so a row-1 cell from any table reaches this
            // code.
            if (parametre.Content.Row == 1)
            {
                // Columns outside 0..Count-1 are ignored; with three quantities, Col 3 changes
                // nothing.
                if (parametre.Content.Col >= 0 && parametre.Content.Col < QuantiteListe.Count)
                {
                    // Value must box a double, otherwise this cast throws an InvalidCastException.
                    QuantiteListe[parametre.Content.Col].N = (double)parametre.Content.Value;
                }
            }
        }

        /// <summary>
        /// finalise l'équilibre ou les équilibres
        /// </summary>
        /// <param name="andUpdateConstante"></param>
        /// <returns></returns>
        public bool Finalise(bool andUpdateConstante)
        {
            // ret is never changed, so the method returns true.
            bool ret = true;

            // Only Tabs 0, 1 and 2 rebuild a result; any other Tab leaves both result fields as
            // they are.
            switch (Tab)
            {
                case 0:
                    // Tab 0 builds a fresh Equilibre with the title and a Reaction constructed
                    // from the working reaction.
                    equilibre = new Equilibre();
                    equilibre.Titre = TitreEquilibre;
                    equilibre.Reaction = new Reaction(reaction);
                    break;

                // Tabs 1 and 2 share the conditions and title below and differ only in how the
                // content is filled.
                case 1:
                case 2:
                    equilibres = new Equilibres();

                    // Tab 1 stores the reaction rows; if no quantities exist yet, it first runs
                    // the step-1 validation, which derives them from the equations.
                    if (Tab == 1)
                    {
                        if (ReactionListe != null && ReactionListe.Count > 0)
                        {
                            equilibres.Reactions = new List<ReactionEntry>(ReactionListe);

                            if (QuantiteListe == null)
                            {
                                ExecuteValiderEtape1();
                            }

                        }
                    }
                    else
                    {
                        // Tab 2 stores the validated species names; if no quantities exist yet, it
                        // validates the species string to build them.
                        equilibres.Especes = new StringCollection();

                        if (especesNames != null)
                        {
                            foreach (string s in especesNames)
                            {
                                equilibres.Especes.Add(s);
                            }

                            if (QuantiteListe == null)
                            {
                                executeValidationEspecesString();
                            }
                        }
                    }

                    // Quantites is a new list holding the current QuantiteEspece items.
                    if (QuantiteListe != null)
                        equilibres.Quantites = new List<QuantiteEspece>(QuantiteListe);

                    // T, P and V are all stored, and IsoP records which of P or V applies.
                    equilibres.T = Temperature;

                    equilibres.IsoP = IsoP;
                    equilibres.P = Pression;
                    equilibres.V = Volume;

                    equilibres.Titre = TitreEquilibre;
                    break;
            }

            return ret;
        }
        #endregion

        //*****************************************************
        // COMMANDES
        //*****************************************************

        #region Commandes


        #region dll
        public ICommand Choose { get { return doChooseImpl; } }
        #endregion
        #region restaureData

        /// <summary>
        /// Reloads the current species from the database, dropping values imposed in this dialog.
        /// </summary>
        public ICommand RevenirData298 { get { return revenirData298Impl; } }
        #endregion
        #endregion

        //*****************************************************
        // FONCTIONS
        //*****************************************************

        #region fonctions

        protected override void doInitialise()
        {
            // Holds bloc while fields are reset, so per-species setters do not push values into
            // the reaction.
            bloc = true;

            // Tab 0 clears the single-reaction form; Tabs 1 and 2 clear the set of equilibria.
            switch (Tab)
            {
                case 0:
                    // Clears the current Equilibre object itself; the working reaction is cleared
                    // separately below.
                    Equilibre.Effacer();
                    DataChanged = false;

                    Show1 = IsValideH1 = IsValideS1 = IsValideG1 = IsValideCp1 = ShowCp1 = false;
                    Show2 = IsValideH2 = IsValideS2 = IsValideG2 = IsValideCp2 = ShowCp2 = false;
                    Show3 = IsValideH3 = IsValideS3 = IsValideG3 = IsValideCp3 = ShowCp3 = false;
                    Show4 = IsValideH4 = IsValideS4 = IsValideG4 = IsValideCp4 = ShowCp4 = false;
                    Show5 = IsValideH5 = IsValideS5 = IsValideG5 = IsValideCp5 = ShowCp5 = false;
                    // Reaction-level fields become editable again, while every species slot is
                    // hidden and locked until species are added.
                    IsValideDrH = IsValideDrS = IsValideDrG = IsValideK = IsValideDrH_T = IsValideDrS_T = true;
                    ShowEquation = false;
                    EquationReaction = "Equation de réaction indéterminée";
                    Modif = true;
                    // The next species added goes into slot 1.
                    nbData = 0;
                    // This value is passed to ClassificationUtil.Equilibre each time a species is
                    // added.
                    FirstStoechiometrie = -1;
                    reaction.Effacer();
                    especeListe.Clear();
                    Ellingham = true;
                    // The T setter does not test bloc, so updateDataDeT runs on the cleared
                    // reaction whenever T was not already 298.
                    T = 298;
                    break;

                case 1:
                case 2:
                    // Runs the Equilibres setter with an empty set; it sends no table because
                    // QuantiteListe ends up empty.
                    Equilibres = new Equilibres();
                    ReactionListe = new ObservableCollection<ReactionEntry>();
                    QuantiteListe = new ObservableCollection<QuantiteEspece>();
                    // With an empty QuantiteListe this sends a zero-column "EditeurEquilibres2"
                    // table, which empties that grid.
                    afficheTableEspeces2();

                    // afficheTableEspeces returns without sending anything while dataThermoListe
                    // is still null, which is the case before the first species validation.
                    especesNames = new StringCollection();
                    QuantiteListe = new ObservableCollection<QuantiteEspece>();
                    afficheTableEspeces();
                    // bloc is still true, so updateTemperature does nothing for this assignment.
                    Temperature = 500.0;
                    IsoP = true;
                    Pression = 1.0;
                    EspecesString = "";
                    break;
            }

            bloc = false;
        }
        /// <summary>
        /// A null parameter is ignored; if the formula lookup yields null, addDataThermo ignores it
        /// too.
        /// </summary>
        void doChoose(object parametre)
        {
            if (parametre == null)
                return;

            // The object parameter is cast to string, so a parameter of any other type throws
            // here.
            DataThermo d = ThermoDB.GetDataThermoByFormule((string)parametre);
            addDataThermo(d);
        }

        /// <summary>
        /// Public counterpart of doChoose, also used by doRevenirData298 to re-add species by
        /// formula.
        /// </summary>
        public void SelectName(string name)
        {
            DataThermo d = ThermoDB.GetDataThermoByFormule(name);
            addDataThermo(d);
        }

        /// <summary>
        /// Snapshots the formulas, resets the form, then re-adds them in the same order. Each slot
        /// is therefore refilled with database values, and any value imposed earlier is lost.
        /// </summary>
        void doRevenirData298()
        {
            // A copy is needed because doInitialise clears especeListe on Tab 0.
            StringCollection especesTmp = new StringCollection();

            foreach (string s in especeListe)
                especesTmp.Add(s);

            // On Tab 0 this clears especeListe, so SelectName no longer sees the formulas as
            // duplicates.
            doInitialise();

            // The formulas are re-added one by one, and each addition rebalances the equation and
            // resets T to 298.
            foreach (string s in especesTmp)
            {
                SelectName(s);
            }

            // Disables RevenirData298 until another value is imposed.
            DataChanged = false;
        }
        #endregion

        //*****************************************************
        // AUTRES
        //*****************************************************
        int nbData;

        /// <summary>
        /// Formulas of the Tab 0 species in the order they were added. It is used to reject
        /// duplicates and as the input to equation balancing.
        /// </summary>
        StringCollection especeListe;
        /// <summary>
        /// While true, updateDataThermo(string, int) and updateTemperature return without doing
        /// anything.
        /// </summary>
        bool bloc;

        // CALCULATE & search

        Equilibres equilibres;

        /// <summary>
        /// NASA data of the Tab 2 species, in the column order of the species table; row 0 of that
        /// table comes from it.
        /// </summary>
        List<DataThermoNASA> dataThermoListe;
        List<DataThermo> dataThermoListe2;
        /// <summary>
        /// Tab 2 species names used as column headers, as input for the NASA calculation and,
        /// through Finalise, as equilibres.Especes.
        /// </summary>
        StringCollection especesNames;


        /// <summary>
        /// Called once from the constructor; each CanExecute lambda reads live state when the
        /// command manager polls it.
        /// </summary>
        private void prepareCommand()
        {
            // Validation is possible only when the species string is not empty.
            validationEspecesStringImpl = new RelayCommand(() => executeValidationEspecesString(), () => !string.IsNullOrEmpty(EspecesString));
            // Valide follows the species validation of tab 2; the reactions of tab 1 are tested
            // as they stand.
            testerImpl = new RelayCommand(() => executeTester(), () => Valide || Tab != 2);

            // Clearing the rows and appending a row need no selection.
            doEffacerToutImpl = new RelayCommand(() => ExecuteEffacerTout());
            // Removing a row requires a selected row.
            doSupprimerLigneImpl = new RelayCommand(() => ExecuteSupprimerLigne(), () => SelectedIndex >= 0);
            // canDoActionLigne applies the same selected-row rule as SupprimerLigne.
            doInsererLigneImpl = new RelayCommand(() => ExecuteInsererLigne(), () => canDoActionLigne());
            doAjouterLigneImpl = new RelayCommand(() => ExecuteAjouterLigne());

            // The search has no precondition; empty criteria are turned into empty strings by
            // pretraitesearch.
            searchImpl = new RelayCommand(() => executeSearch());
        }

        #region Commandes

        RelayCommand validationEspecesStringImpl;
        public ICommand ValidationEspecesString { get { return validationEspecesStringImpl; } }

        RelayCommand testerImpl;
        public ICommand Tester { get { return testerImpl; } }

        RelayCommand doEffacerToutImpl;
        public ICommand EffacerTout { get { return doEffacerToutImpl; } }

        RelayCommand doSupprimerLigneImpl;
        public ICommand SupprimerLigne { get { return doSupprimerLigneImpl; } }

        RelayCommand doInsererLigneImpl;
        public ICommand InsererLigne { get { return doInsererLigneImpl; } }

        RelayCommand doAjouterLigneImpl;
        public ICommand AjouterLigne { get { return doAjouterLigneImpl; } }

        RelayCommand searchImpl;
        public ICommand Search { get { return searchImpl; } }
        #endregion

        #region implementation

        /// <summary>
        /// Leaves three blank rows and no selection, the same state the constructor creates.
        /// </summary>
        private void ExecuteEffacerTout()
        {
            ReactionListe.Clear();

            for (int i = 0; i < 3; i++)
            {
                ReactionListe.Add(new ReactionEntry());
            }

            SelectedIndex = -1;
        }

        /// <summary>
        /// The row count stays the same: with three rows, removing index 1 leaves two, and
        /// ExecuteAjouterLigne appends a blank one and clears the selection.
        /// </summary>
        private void ExecuteSupprimerLigne()
        {
            ReactionListe.RemoveAt(SelectedIndex);
            ExecuteAjouterLigne();
        }

        /// <summary>
        /// The blank row goes before the selected row, which shifts down by one; the selection is
        /// then cleared.
        /// </summary>
        private void ExecuteInsererLigne()
        {
            ReactionListe.Insert(SelectedIndex, new ReactionEntry());
            SelectedIndex = -1;
        }

        /// <summary>
        /// Appending also clears the selection, which disables the row commands until a new row is
        /// selected.
        /// </summary>
        private void ExecuteAjouterLigne()
        {
            ReactionListe.Add(new ReactionEntry());
            SelectedIndex = -1;
        }

        /// <summary>
        /// CanExecute for InsererLigne.
        /// </summary>
        private bool canDoActionLigne()
        {
            return SelectedIndex >= 0;
        }

        /// <summary>
        /// Tab 1 step 1: builds QuantiteListe with one entry per distinct species name found in the
        /// valid equations, each starting at 0.1. If any non-empty equation fails validation at the
        /// current Temperature, the list is emptied.
        /// </summary>
        protected override void ExecuteValiderEtape1()
        {
            // Throws if QuantiteListe is null, because Clear is called on it directly.
            QuantiteListe.Clear();
            bool b = true;

            // The loop works on a snapshot, and ReactionListe is rebuilt from it afterwards.
            List<ReactionEntry> rTmp = new List<ReactionEntry>(reactionListe);

            foreach (ReactionEntry re in rTmp)
            {
                // Blank rows are skipped and do not affect the result.
                if (!string.IsNullOrEmpty(re.EquationReaction))
                {
                    // Validation runs at the current Temperature. Any result other than aucune
                    // marks the whole step as failed, but the remaining rows are still validated.
                    if (re.Validation(Temperature) != ERREUR_EQUATION_REACTION.aucune)
                        b = false;
                    else
                    {
                        // EspeceListe and EtatListe are read at the same index, so they are
                        // expected to have the same length.
                        for (int i = 0; i < re.EspeceListe.Count; i++)
                        {
                            int idx = -1;

                            // Matching is done by name only: a species that appears in two
                            // equations is listed once, with the state from its first occurrence.
                            // For example, {CO, O2, CO2} then {CO2, H2, CO, H2O} gives CO, O2,
                            // CO2, H2, H2O.
                            for (int j = 0; j < QuantiteListe.Count && idx < 0; j++)
                            {
                                if (QuantiteListe[j].Espece == re.EspeceListe[i])
                                {
                                    idx = j;
                                }
                            }

                            if (idx < 0)
                            {
                                // Each new species starts with n = 0.1 in its equation's state.
                                QuantiteListe.Add(new QuantiteEspece(re.EspeceListe[i], re.EtatListe[i], 0.1));
                            }
                        }
                    }
                }

            }

            // A single failed equation leaves no quantities at all, not a partial list.
            if (!b)
                QuantiteListe.Clear();

            // A new collection holding the same entries is published, so bound views reload rows
            // that Validation may have updated.
            ReactionListe = new ObservableCollection<ReactionEntry>(rTmp);
            afficheTableEspeces2();

            // Calls the base step after the table for "EditeurEquilibres2" has been sent.
            base.ExecuteValiderEtape1();
        }

        /// <summary>
        /// Tab 2 validation: parses EspecesString, looks each name up in the NASA database at the
        /// current Temperature, and rebuilds the species table. Valide becomes true only if every
        /// name is found.
        /// </summary>
        void executeValidationEspecesString()
        {
            // All spaces are removed and the text is split on ';'. For example, "H2 ; O2;H2O"
            // gives "H2", "O2" and "H2O".
            string[] sListe = EspecesString.Replace(" ", "").Split(new char[] { ';' });

            // dataThermoListe, especesNames and QuantiteListe are rebuilt together so that index i
            // refers to the same species in all three.
            dataThermoListe = new List<DataThermoNASA>();

            // Non-gas species are held here and appended after all the gases.
            List<DataThermoNASA> dGazL = new List<DataThermoNASA>();

            MessageValidationEspecesString = "";
            especesNames = new StringCollection();
            QuantiteListe = new ObservableCollection<QuantiteEspece>();

            // Because gases come first, the column order can differ from the typed order: if the
            // first name resolves to a non-gas state and the other two to gases, the columns read
            // second, third, first.
            foreach (string s in sListe)
            {
                DataThermoNASA d = ThermoNASADB.GetDataThermoNASA(s, Temperature);

                if (d != null)
                {
                    // Gas entries get the state ETAT.GAZ directly; the others take the state from
                    // GetEtat.
                    if (d.Etat == "G")
                    {
                        dataThermoListe.Add(d);
                        especesNames.Add(d.Name);
                        QuantiteListe.Add(new QuantiteEspece() { Espece = d.Name, Etat = ETAT.GAZ, N = 0.1 });
                    }
                    else
                        dGazL.Add(d);
                }
                else
                {
                    // Names that are not found are collected, each followed by a space, and shown
                    // as the validation message.
                    MessageValidationEspecesString += s + " ";
                }
            }

            // The non-gas species are appended here, after every gas has been added.
            foreach (DataThermoNASA dGT in dGazL)
            {
                dataThermoListe.Add(dGT);
                especesNames.Add(dGT.Name);
                QuantiteListe.Add(new QuantiteEspece() { Espece = dGT.Name, Etat = dGT.GetEtat(), N = 0.1 });
            }

            // "OK" and Valide = true only when no name is missing; Valide also enables the Tester
            // command on Tab 2.
            if (string.IsNullOrEmpty(MessageValidationEspecesString))
            {
                MessageValidationEspecesString = "OK";
                Valide = true;
            }
            else
            {
                Valide = false;
            }

            // Sends the rebuilt table, or nothing if one of its lists is null.
            afficheTableEspeces();
        }

        /// <summary>
        /// Sends the two-row species table "EditeurEquilibres": the column count and names, then
        /// the row count and headers, then mu°/RT at Temperature in row 0 and n(initial) in row 1.
        /// Nothing is sent if any of the three lists is null.
        /// </summary>
        void afficheTableEspeces()
        {
            // All three lists are needed, because the headers, row 0 and row 1 each come from a
            // different one.
            if (especesNames == null || dataThermoListe == null || QuantiteListe == null)
                return;

            // affichage des noms des especes
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres",
                Target = ADTABLE_TARGET.NbCol,
                Value = especesNames.Count
            }));
            // The headers are the especesNames collection itself, not a copy.
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres",
                Target = ADTABLE_TARGET.ColHeaders,
                Value = especesNames
            }));

            // affichage de mu/RT et n(initial)
            StringCollection sequilibreDat = new StringCollection() { "mu°/RT", "n(initial)" };

            // The row count and headers follow the column setup; the cell messages come last.
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres",
                Target = ADTABLE_TARGET.NbRow,
                Value = 2
            }));
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres",
                Target = ADTABLE_TARGET.RowHeaders,
                Value = sequilibreDat
            }));

            // cc numbers the columns and restarts at 0 for each row.
            double val;
            int cc = 0;

            // Row 0 has one cell per found species. If some names were not found when loading
            // through the Equilibres setter, this row is shorter than the header.
            foreach (DataThermoNASA dp in dataThermoListe)
            {
                // The value is sent as text with the custom format ".0": one decimal place and no
                // leading zero, so 0.45 shows as ".5" and -12.34 as "-12.3".
                val = dp.Mu0SurRT(Temperature);
                Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
                {
                    Source = ADCelluleSource.interne,
                    Row = 0,
                    Col = cc++,
                    Value = val.ToString(".0"),
                    Identifier = "EditeurEquilibres"
                }));
            }

            // Restarted so that the n(initial) cells also begin at column 0.
            cc = 0;

            // Row-1 values are doubles, so the cells this object receives back from itself in
            // quantiteChanged cast cleanly.
            foreach (QuantiteEspece q in QuantiteListe)
            {
                Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
                {
                    Source = ADCelluleSource.interne,
                    Row = 1,
                    Col = cc++,
                    Value = q.N,
                    Identifier = "EditeurEquilibres"
                }));
            }
        }
        /// <summary>
        /// Sends the one-row quantity table "EditeurEquilibres2" for Tab 1: one column per
        /// QuantiteListe species and n(initial) in row 0, a row that quantiteChanged does not
        /// handle.
        /// </summary>
        void afficheTableEspeces2()
        {
            // Only QuantiteListe is needed here; an empty list sends a zero-column table.
            if (QuantiteListe == null)
                return;

            // The headers are the species names taken from QuantiteListe in its current order.
            StringCollection sTmp = new StringCollection();

            foreach (QuantiteEspece q in QuantiteListe)
            {
                sTmp.Add(q.Espece);
            }

            // affichage des noms des especes
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres2",
                Target = ADTABLE_TARGET.NbCol,
                Value = sTmp.Count
            }));
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres2",
                Target = ADTABLE_TARGET.ColHeaders,
                Value = sTmp
            }));

            // affichage de n(initial)
            StringCollection sequilibreDat = new StringCollection() { "n(initial)" };

            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres2",
                Target = ADTABLE_TARGET.NbRow,
                Value = 1
            }));
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier = "EditeurEquilibres2",
                Target = ADTABLE_TARGET.RowHeaders,
                Value = sequilibreDat
            }));

            // One cell per quantity, in the same order as the headers.
            int cc = 0;

            foreach (QuantiteEspece q in QuantiteListe)
            {
                Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
                {
                    Source = ADCelluleSource.interne,
                    Row = 0,
                    Col = cc++,
                    Value = q.N,
                    Identifier = "EditeurEquilibres2"
                }));
            }
        }
        /// <summary>
        /// Tab 2 runs the NASA species calculation and Tab 1 the reaction-based one; other tabs do
        /// nothing.
        /// </summary>
        void executeTester()
        {
            switch (Tab)
            {
                case 2:
                    testNasaDB();
                    break;
                case 1:
                    testThermoDB();
                    break;
            }
        }

        /// <summary>
        /// Builds a Nasa solver from the non-empty reaction rows and a snapshot of the quantities,
        /// runs it, and replaces QuantiteListe with the solver's quantities. The boolean result of
        /// compute2 is not checked.
        /// </summary>
        void testThermoDB()
        {
            // Blank rows are left out of the solver input.
            List<ReactionEntry> re = new List<ReactionEntry>();

            foreach (ReactionEntry r in ReactionListe)
            {
                if (!string.IsNullOrEmpty(r.EquationReaction))
                    re.Add(r);
            }

            // The solver receives a new list holding the current QuantiteEspece objects.
            List<QuantiteEspece> quantiteEspeceIn = new List<QuantiteEspece>(quantiteListe);

            // P, V and the IsoP flag are all passed, and IsoP selects which one applies.
            Nasa n = new Nasa(re, quantiteEspeceIn, Temperature, Pression, Volume, IsoP);

            n.compute2(true, true);

            // The result is published as a new collection, so bound views reload it.
            QuantiteListe = new ObservableCollection<QuantiteEspece>(n.quantites);
        }

        /// <summary>
        /// Configures a Nasa solver field by field with the Tab 2 species, the initial amounts and
        /// the conditions, then writes the computed amounts into row 1 of "EditeurEquilibres".
        /// Because this object also listens to row-1 cells, QuantiteListe picks up the results.
        /// </summary>
        void testNasaDB()
        {
            // The instance is filled below, not through a constructor that takes reactions.
            Nasa n = new Nasa(true);

            n.EspecesNames = new StringCollection();
            // One imposeUse entry of 0 for each species, parallel to EspecesNames.
            n.imposeUse = new List<int>();

            foreach (string s in especesNames)
            {
                n.EspecesNames.Add(s);
                n.imposeUse.Add(0);
            }

            // The amounts are read in QuantiteListe order, which matches especesNames order when
            // both were built by executeValidationEspecesString.
            n.Quantites = new List<double>();

            foreach (QuantiteEspece q in QuantiteListe)
                n.Quantites.Add(q.N);

            // The flags are copied from the fields, and the calculation is always isothermal.
            n.isoP = this.isoP;
            n.isoT = true;
            n.isoV = this.isoV;

            // Temperature, pressure and volume are all passed; the iso flags decide which ones are
            // held fixed.
            n.T = Temperature;
            n.P = Pression;
            n.V = Volume;

            // Any exception from the solver is swallowed, and the table keeps its earlier values.
            try
            {
                // Cells are sent only when compute2 returns true.
                if (n.compute2(true, true))
                {
                    for (int i = 0; i < n.EspecesNames.Count; i++)
                    {
                        // Column i of the table gets n[i, 0], the amount for species i in
                        // EspecesNames order.
                        double val = n.n[i, 0];
                        Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
                        {
                            Source = ADCelluleSource.interne,
                            Row = 1,
                            Col = i,
                            Value = val,
                            Identifier = "EditeurEquilibres"
                        }));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts ':' before each digit of a formula criterion, except a digit in first position.
        /// For example, "H2O" gives "H:2O" and "C12" gives "C:1:2", because each digit is handled
        /// on its own.
        /// </summary>
        private string pretraitesearch(string search)
        {
            // insère ':' devant chaque chiffre (ex. C2H6 -> C:2H:6)
            string s = "";

            // A null or empty criterion gives an empty string.
            if (string.IsNullOrEmpty(search))
                return s;

            // Input that already contains ':' also gives an empty string.
            if (search.Contains(":"))
                return s;

            // The loop looks at character i and copies character i-1, so the last character is
            // copied after the loop; a one-character input such as "O" comes back unchanged.
            int i = 1;
            for (; i < search.Length; i++)
            {
                char c = search[i];
                s += search[i - 1].ToString();

                // A colon is added after the previous character whenever the current one is a
                // digit; with "2H" the leading '2' is never checked, so it stays "2H".
                if ("1234567890".Contains(c.ToString()))
                    s += ":";
            }

            s += search[i - 1].ToString();
            return s;
        }
        /// <summary>
        /// Runs the atom-based search with the three criteria, reports the number of hits, and
        /// refreshes SearchListe1 with one "Formule {Name}" line per entry, in the same order as
        /// searchListe.
        /// </summary>
        private void executeSearch()
        {
            // Each criterion is preprocessed on its own; an empty criterion gives an empty string.
            string search = pretraitesearch(Search1);
            string search2 = pretraitesearch(Search2);
            string search3 = pretraitesearch(Search3);

            SearchInfo = "Recherche en cours";

            // The three flags passed to the search are Tab != 2, Tab == 2 and Tab != 2, so Tab 2
            // sets only the second one and the other tabs set the first and third.
            bool bL = Tab != 2;
            bool bG = Tab == 2;
            bool bcp = Tab != 2;

            // The result replaces searchListe, which SelectedItemChoixSearch indexes.
            searchListe = ThermoPack.GetDataThermoWithAtomes(bL, bG, bcp, search, search2, search3, false);

            // The count picks the message: 0 → "Aucune espèce trouvée", 1 → "Une espèce trouvée",
            // 7 → "7 espèces trouvées".
            switch (searchListe.Count)
            {
                case 0:
                    SearchInfo = "Aucune espèce trouvée";
                    break;
                case 1:
                    SearchInfo = "Une espèce trouvée";
                    break;
                default:
                    SearchInfo = searchListe.Count.ToString() + " espèces trouvées";
                    break;
            }

            // The existing collection is cleared rather than replaced.
            SearchListe1.Clear();

            // The display line is the formula, with " {name}" added only when the entry has a
            // name.
            foreach (ThermoPackEntry t in searchListe)
            {
                string s = t.Formule;

                if (!string.IsNullOrEmpty(t.Name))
                    s += " {" + t.Name + "}";

                SearchListe1.Add(s);
            }

            RaisePropertyChanged("SearchListe1");
        }
        #endregion

        //*****************************************************
        // PROPRIETES (en gros les controles de l'interface)
        //*****************************************************

        #region proprietes

        string titreEquilibre;
        /// <summary>
        /// Each change marks the form as modified.
        /// </summary>
        public string TitreEquilibre
        {
            get { return titreEquilibre; }
            set
            {
                titreEquilibre = value;
                Modif = true;
                RaisePropertyChanged("TitreEquilibre");
            }
        }

        //*****************************************************
        #region data thermique

        public bool Ellingham
        {
            // The flag is stored on the working reaction rather than in a field here.
            get { return reaction.FlagEllingham; }
            // Each Cp field is visible and editable only when its slot is shown and Ellingham is
            // off. NotEllingham mirrors the flag for bindings that need the inverse.
            set
            {
                reaction.FlagEllingham = value;
                // Assigning through the properties raises a notification for each flag.
                IsValideCp1 = ShowCp1 = Show1 && !reaction.FlagEllingham;
                IsValideCp2 = ShowCp2 = Show2 && !reaction.FlagEllingham;
                IsValideCp3 = ShowCp3 = Show3 && !reaction.FlagEllingham;
                IsValideCp4 = ShowCp4 = Show4 && !reaction.FlagEllingham;
                IsValideCp5 = ShowCp5 = Show5 && !reaction.FlagEllingham;
                NotEllingham = !reaction.FlagEllingham;
                Modif = true;
                RaisePropertyChanged("Ellingham");
            }
        }
        /// <summary>
        /// Mirror of Ellingham; setting it does not change the reaction flag.
        /// </summary>
        bool notEllingham; public bool NotEllingham { get { return notEllingham; } set { notEllingham = value; Modif = true; RaisePropertyChanged("NotEllingham"); } }

        bool inerteGaz; public bool InerteGaz { get { return inerteGaz; } set { inerteGaz = value; Modif = true; RaisePropertyChanged("InerteGaz"); } }
        /// <summary>
        /// Unlike most setters here, this one does not touch Modif; it drives the CanExecute of
        /// RevenirData298.
        /// </summary>
        bool dataChanged; public bool DataChanged { get { return dataChanged; } set { dataChanged = value; RaisePropertyChanged("DataChanged"); } }

        /// <summary>
        /// Showing or hiding a slot also shows or hides its Cp field according to Ellingham.
        /// </summary>
        bool show1; public bool Show1 { get { return show1; } set {show1 = value; ShowCp1 = show1 && !Ellingham; Modif = true; RaisePropertyChanged("Show1"); } }
        bool show2; public bool Show2 { get { return show2; } set { show2 = value; ShowCp2 = show2 && !Ellingham; Modif = true; RaisePropertyChanged("Show2"); } }
        bool show3; public bool Show3 { get { return show3; }  set { show3 = value; ShowCp3 = show3 && !Ellingham; Modif = true; RaisePropertyChanged("Show3"); }  }
        bool show4; public bool Show4 { get { return show4; } set { show4 = value; ShowCp4 = show4 && !Ellingham; Modif = true; RaisePropertyChanged("Show4"); } }
        bool show5; public bool Show5 { get { return show5; }  set { show5 = value; ShowCp5 = show5 && !Ellingham; Modif = true; RaisePropertyChanged("Show5"); } }

        /// <summary>
        /// Written directly to the fields in addDataThermoEspece, which skips this setter's Modif
        /// and notification for those assignments.
        /// </summary>
        bool showCp1; public bool ShowCp1 { get { return showCp1; } set { showCp1 = value; Modif = true; RaisePropertyChanged("ShowCp1"); } }
        bool showCp2; public bool ShowCp2 { get { return showCp2; } set { showCp2 = value; Modif = true; RaisePropertyChanged("ShowCp2"); } }
        bool showCp3; public bool ShowCp3 { get { return showCp3; } set { showCp3 = value; Modif = true; RaisePropertyChanged("ShowCp3"); } }
        bool showCp4; public bool ShowCp4 { get { return showCp4; } set { showCp4 = value; Modif = true; RaisePropertyChanged("ShowCp4"); } }
        bool showCp5; public bool ShowCp5 { get { return showCp5; } set { showCp5 = value; Modif = true; RaisePropertyChanged("ShowCp5"); } }

        string espece1; public string Espece1 { get { return espece1; } set { espece1 = value; RaisePropertyChanged("Espece1"); } }
        /// <summary>
        /// The species setters act only on a real change. The displayed values are the reaction's
        /// values divided by 1000 (H and G), while S and Cp are not scaled. While bloc is true,
        /// updateDataThermo returns at once, so loading a value does not push it back into the
        /// reaction.
        /// </summary>
        double dfH1; public double DfH1 { get { return dfH1; } set { if (dfH1 != value) { dfH1 = value; Modif = true; updateDataThermo("H", 1); RaisePropertyChanged("DfH1"); } } }
        double s1; public double S1 { get { return s1; } set { if (s1 != value) { s1 = value; Modif = true; updateDataThermo("S", 1); RaisePropertyChanged("S1"); } } }
        double dfG1; public double DfG1 { get { return dfG1; } set { if (dfG1 != value) { dfG1 = value; Modif = true; updateDataThermo("G", 1); RaisePropertyChanged("DfG1"); } } }
        /// <summary>
        /// updateDataThermo has no "Cp" case, so a Cp edit only sets DataChanged, unless bloc is
        /// set.
        /// </summary>
        double cp1; public double Cp1 { get { return cp1; } set { if (cp1 != value) { cp1 = value; Modif = true; updateDataThermo("Cp", 1); RaisePropertyChanged("Cp1"); } } }

        string espece2; public string Espece2 { get { return espece2; } set { espece2 = value; RaisePropertyChanged("Espece2"); } }
        double dfH2; public double DfH2 { get { return dfH2; } set { if (dfH2 != value) { dfH2 = value; Modif = true; updateDataThermo("H", 2); RaisePropertyChanged("DfH2"); } } }
        double s2; public double S2 { get { return s2; } set { if (s2 != value) { s2 = value; Modif = true; updateDataThermo("S", 2); RaisePropertyChanged("S2"); } } }
        double dfG2; public double DfG2 { get { return dfG2; } set { if (dfG2 != value) { dfG2 = value; Modif = true; updateDataThermo("G", 2); RaisePropertyChanged("DfG2"); } } }
        double cp2; public double Cp2 { get { return cp2; } set { if (cp2 != value) { cp2 = value; Modif = true; updateDataThermo("Cp", 2); RaisePropertyChanged("Cp2"); } } }

        string espece3; public string Espece3 { get { return espece3; } set { espece3 = value; RaisePropertyChanged("Espece3"); } }
        double dfH3; public double DfH3 { get { return dfH3; } set { if (dfH3 != value) { dfH3 = value; Modif = true; updateDataThermo("H", 3); RaisePropertyChanged("DfH3"); } } }
        double s3; public double S3 { get { return s3; } set { if (s3 != value) { s3 = value; Modif = true; updateDataThermo("S", 3); RaisePropertyChanged("S3"); } } }
        double dfG3; public double DfG3 { get { return dfG3; } set { if (dfG3 != value) { dfG3 = value; Modif = true; updateDataThermo("G", 3); RaisePropertyChanged("DfG3"); } } }
        double cp3; public double Cp3 { get { return cp3; } set { if (cp3 != value) { cp3 = value; Modif = true; updateDataThermo("Cp", 3); RaisePropertyChanged("Cp3"); } } }

        string espece4; public string Espece4 { get { return espece4; } set { espece4 = value; RaisePropertyChanged("Espece4"); } }
        double dfH4; public double DfH4 { get { return dfH4; } set { if (dfH4 != value) { dfH4 = value; Modif = true; updateDataThermo("H", 4); RaisePropertyChanged("DfH4"); } } }
        double s4; public double S4 { get { return s4; } set { if (s4 != value) { s4 = value; Modif = true; updateDataThermo("S", 4); RaisePropertyChanged("S4"); } } }
        double dfG4; public double DfG4 { get { return dfG4; } set { if (dfG4 != value) { dfG4 = value; Modif = true; updateDataThermo("G", 4); RaisePropertyChanged("DfG4"); } } }
        double cp4; public double Cp4 { get { return cp4; } set { if (cp4 != value) { cp4 = value; Modif = true; updateDataThermo("Cp", 4); RaisePropertyChanged("Cp4"); } } }

        string espece5; public string Espece5 { get { return espece5; } set { espece5 = value; RaisePropertyChanged("Espece5"); } }
        double dfH5; public double DfH5 { get { return dfH5; } set { if (dfH5 != value) { dfH5 = value; Modif = true; updateDataThermo("H", 5); RaisePropertyChanged("DfH5"); } } }
        double s5; public double S5 { get { return s5; } set { if (s5 != value) { s5 = value; Modif = true; updateDataThermo("S", 5); RaisePropertyChanged("S5"); } } }
        double dfG5; public double DfG5 { get { return dfG5; } set { if (dfG5 != value) { dfG5 = value; Modif = true; updateDataThermo("G", 5); RaisePropertyChanged("DfG5"); } } }
        double cp5; public double Cp5 { get { return cp5; } set { if (cp5 != value) { cp5 = value; Modif = true; updateDataThermo("Cp", 5); RaisePropertyChanged("Cp5"); } } }

        /// <summary>
        /// Unlike the species setters, the reaction-level handler does not test bloc, so assigning
        /// these properties always imposes the value on the reaction; code that only needs to
        /// display values writes the fields directly.
        /// </summary>
        double drH; public double DrH { get { return drH; } set { if (drH != value) { drH = value; Modif = true; updateDataThermo("H"); RaisePropertyChanged("DrH"); } } }
        double drS; public double DrS { get { return drS; } set { if (drS != value) { drS = value; Modif = true; updateDataThermo("S"); RaisePropertyChanged("DrS"); } } }
        double drG; public double DrG { get { return drG; } set { if (drG != value) { drG = value; Modif = true; updateDataThermo("G"); RaisePropertyChanged("DrG"); } } }
        /// <summary>
        /// K is stored as given, with no factor of 1000.
        /// </summary>
        double k; public double K { get { return k; } set { if (k != value) { k = value; Modif = true; updateDataThermo("K"); RaisePropertyChanged("K"); } } }

        /// <summary>
        /// A change of T recomputes all four values at T through updateDataDeT, whatever the state
        /// of bloc.
        /// </summary>
        double t; public double T { get { return t; } set { if (t != value) { t = value; Modif = true; updateDataDeT(); RaisePropertyChanged("T"); } } }

        /// <summary>
        /// Imposing a value at T goes through updateDataThermoT, which may change the 298 K data of
        /// the reaction.
        /// </summary>
        double drH_T; public double DrH_T { get { return drH_T; } set { if (drH_T != value) { drH_T = value; Modif = true; updateDataThermoT("H"); RaisePropertyChanged("DrH_T"); } } }
        double drS_T; public double DrS_T { get { return drS_T; } set { if (drS_T != value) { drS_T = value; Modif = true; updateDataThermoT("S"); RaisePropertyChanged("DrS_T"); } } }
        double drG_T; public double DrG_T { get { return drG_T; } set { if (drG_T != value) { drG_T = value; Modif = true; updateDataThermoT("G"); RaisePropertyChanged("DrG_T"); } } }
        /// <summary>
        /// Like K, K_T is not scaled by 1000.
        /// </summary>
        double k_T; public double K_T { get { return k_T; } set { if (k_T != value) { k_T = value; Modif = true; updateDataThermoT("K"); RaisePropertyChanged("K_T"); } } }

        /// <summary>
        /// True only while the species added so far form a balanced equation.
        /// </summary>
        bool showEquation; public bool ShowEquation { get { return showEquation; } set { showEquation = value; RaisePropertyChanged("ShowEquation"); } }
        string equationReaction; public string EquationReaction { get { return equationReaction; } set { equationReaction = value; RaisePropertyChanged("EquationReaction"); } }

        /// <summary>
        /// Acts only on a real change; the value is passed to ClassificationUtil.Equilibre each
        /// time a species is added.
        /// </summary>
        double firstStoechiometrie; public double FirstStoechiometrie { get { return firstStoechiometrie; } set { if (firstStoechiometrie != value) { firstStoechiometrie = value; Modif = true; changeStoechiometrie(); RaisePropertyChanged("FirstStoechiometrie"); } } }

        /// <summary>
        /// The IsValide flags tell the view which fields are still consistent with an imposed
        /// value; imposing a value at another level clears the flags it overrides.
        /// </summary>
        bool isValideH1; public bool IsValideH1 { get { return isValideH1; } set { isValideH1 = value; RaisePropertyChanged("IsValideH1"); } }
        bool isValideS1; public bool IsValideS1 { get { return isValideS1; } set { isValideS1 = value; RaisePropertyChanged("IsValideS1"); } }
        bool isValideG1; public bool IsValideG1 { get { return isValideG1; } set { isValideG1 = value; RaisePropertyChanged("IsValideG1"); } }
        bool isValideCp1; public bool IsValideCp1 { get { return isValideCp1; } set { isValideCp1 = value; RaisePropertyChanged("IsValideCp1"); } }

        bool isValideH2; public bool IsValideH2 { get { return isValideH2; } set { isValideH2 = value; RaisePropertyChanged("IsValideH2"); } }
        bool isValideS2; public bool IsValideS2 { get { return isValideS2; } set { isValideS2 = value; RaisePropertyChanged("IsValideS2"); } }
        bool isValideG2; public bool IsValideG2 { get { return isValideG2; } set { isValideG2 = value; RaisePropertyChanged("IsValideG2"); } }
        bool isValideCp2; public bool IsValideCp2 { get { return isValideCp2; } set { isValideCp2 = value; RaisePropertyChanged("IsValideCp2"); } }

        bool isValideH3; public bool IsValideH3 { get { return isValideH3; } set { isValideH3 = value; RaisePropertyChanged("IsValideH3"); } }
        bool isValideS3; public bool IsValideS3 { get { return isValideS3; } set { isValideS3 = value; RaisePropertyChanged("IsValideS3"); } }
        bool isValideG3; public bool IsValideG3 { get { return isValideG3; } set { isValideG3 = value; RaisePropertyChanged("IsValideG3"); } }
        bool isValideCp3; public bool IsValideCp3 { get { return isValideCp3; } set { isValideCp3 = value; RaisePropertyChanged("IsValideCp3"); } }

        bool isValideH4; public bool IsValideH4 { get { return isValideH4; } set { isValideH4 = value; RaisePropertyChanged("IsValideH4"); } }
        bool isValideS4; public bool IsValideS4 { get { return isValideS4; } set { isValideS4 = value; RaisePropertyChanged("IsValideS4"); } }
        bool isValideG4; public bool IsValideG4 { get { return isValideG4; } set { isValideG4 = value; RaisePropertyChanged("IsValideG4"); } }
        bool isValideCp4; public bool IsValideCp4 { get { return isValideCp4; } set { isValideCp4 = value; RaisePropertyChanged("IsValideCp4"); } }

        bool isValideH5; public bool IsValideH5 { get { return isValideH5; } set { isValideH5 = value; RaisePropertyChanged("IsValideH5"); } }
        bool isValideS5; public bool IsValideS5 { get { return isValideS5; } set { isValideS5 = value; RaisePropertyChanged("IsValideS5"); } }
        bool isValideG5; public bool IsValideG5 { get { return isValideG5; } set { isValideG5 = value; RaisePropertyChanged("IsValideG5"); } }
        bool isValideCp5; public bool IsValideCp5 { get { return isValideCp5; } set { isValideCp5 = value; RaisePropertyChanged("IsValideCp5"); } }

        /// <summary>
        /// Reaction-level flags at 298 K, all set back to true by doInitialise on Tab 0.
        /// </summary>
        bool isValideDrH; public bool IsValideDrH { get { return isValideDrH; } set { isValideDrH = value; RaisePropertyChanged("IsValideDrH"); } }
        bool isValideDrS; public bool IsValideDrS { get { return isValideDrS; } set { isValideDrS = value; RaisePropertyChanged("IsValideDrS"); } }
        bool isValideDrG; public bool IsValideDrG { get { return isValideDrG; } set { isValideDrG = value; RaisePropertyChanged("IsValideDrG"); } }
        bool isValideK; public bool IsValideK { get { return isValideK; } set { isValideK = value; RaisePropertyChanged("IsValideK"); } }

        /// <summary>
        /// Flags for the values at T; only doInitialise sets them back to true.
        /// </summary>
        bool isValideDrH_T; public bool IsValideDrH_T { get { return isValideDrH_T; } set { isValideDrH_T = value; RaisePropertyChanged("IsValideDrH_T"); } }
        bool isValideDrS_T; public bool IsValideDrS_T { get { return isValideDrS_T; } set { isValideDrS_T = value; RaisePropertyChanged("IsValideDrS_T"); } }


        #endregion

        //*****************************************************
        #region data thermique 2

        string especesString; public string EspecesString { get { return especesString; } set { especesString = value; RaisePropertyChanged("EspecesString"); } }
        /// <summary>
        /// Either "OK" or the missing species names, each followed by a space.
        /// </summary>
        string messageValidationEspecesString; public string MessageValidationEspecesString { get { return messageValidationEspecesString; } set { messageValidationEspecesString = value; RaisePropertyChanged("MessageValidationEspecesString"); } }

        /// <summary>
        /// Has no equality check: every assignment runs updateTemperature, which does nothing while
        /// bloc is true.
        /// </summary>
        double temperature; public double Temperature { get { return temperature; } set { temperature = value; updateTemperature(); RaisePropertyChanged("Temperature"); } }
        /// <summary>
        /// Plain stores, read by the solvers and by Finalise.
        /// </summary>
        double pression; public double Pression { get { return pression; } set { pression = value; RaisePropertyChanged("Pression"); } }
        double volume; public double Volume { get { return volume; } set { volume = value; RaisePropertyChanged("Volume"); } }

        /// <summary>
        /// IsoP, IsoV and IsoMachin describe one choice: IsoMachin is 0 for constant pressure and 1
        /// for constant volume. Each setter writes the other two fields and raises all three
        /// notifications.
        /// </summary>
        bool isoP; public bool IsoP { get { return isoP; } set { isoP = value; isoV = !value; isoMachin = value ? 0 : 1; RaisePropertyChanged("IsoV"); RaisePropertyChanged("IsoP"); RaisePropertyChanged("IsoMachin"); } }
        /// <summary>
        /// For example, IsoV = true gives isoP = false and isoMachin = 1.
        /// </summary>
        bool isoV; public bool IsoV { get { return isoV; } set { isoV = value; isoP = !value; isoMachin = value ? 1 : 0; RaisePropertyChanged("IsoV"); RaisePropertyChanged("IsoP"); RaisePropertyChanged("IsoMachin"); } }

        /// <summary>
        /// Goes through IsoP, so IsoMachin = 1 sets IsoP false, which sets isoV true and isoMachin
        /// 1 again.
        /// </summary>
        int isoMachin; public int IsoMachin { get { return isoMachin; } set { isoMachin = value; IsoP = isoMachin == 0; RaisePropertyChanged("IsoMachin"); } }

        bool valide;
        /// <summary>
        /// On Tab 2 this enables Tester. It is set by the species validation and by the Equilibres
        /// setter.
        /// </summary>
        public bool Valide
        {
            get { return valide; }
            set
            {
                valide = value;
                RaisePropertyChanged("Valide");
            }
        }
        #endregion

        //*****************************************************
        #region searcher

        string search1; public string Search1 { get { return search1; } set { search1 = value; SearchInfo = ""; RaisePropertyChanged("Search1"); } }
        /// <summary>
        /// Editing any of the three criteria clears the previous search message.
        /// </summary>
        string search2; public string Search2 { get { return search2; } set { search2 = value; SearchInfo = ""; RaisePropertyChanged("Search2"); } }
        string search3; public string Search3 { get { return search3; } set { search3 = value; SearchInfo = ""; RaisePropertyChanged("Search3"); } }

        /// <summary>
        /// Display lines of the last search; index i matches searchListe[i].
        /// </summary>
        ObservableCollection<string> searchListe1; public ObservableCollection<string> SearchListe1 { get { return searchListe1; } set { searchListe1 = value; RaisePropertyChanged("SearchListe1"); } }

        /// <summary>
        /// Selecting a search hit on Tab 0 loads its data into the next reaction slot. On Tab 2 it
        /// appends the formula to EspecesString. On Tab 1, or with an index outside searchListe,
        /// the index is only stored.
        /// </summary>
        int selectedItemChoixSearch; public int SelectedItemChoixSearch
        {
            get { return selectedItemChoixSearch; }
            set
            {
                selectedItemChoixSearch = value;

                // The range check covers -1, the value a list control gives when nothing is
                // selected or its items are cleared.
                if (value >= 0 && value < searchListe.Count)
                {
                    switch (Tab)
                    {
                        case 0:
                            // Only entries from the AD and BIG bases are loaded, each cast to its
                            // own data type; entries from other bases are ignored.
                            switch (searchListe[selectedItemChoixSearch].ThermoBase)
                            {
                                case THERMO_BASE.AD:
                                    addDataThermo((DataThermo)ThermoPack.GetDataByEntry(searchListe[selectedItemChoixSearch]));
                                    break;
                                case THERMO_BASE.BIG:
                                    addDataThermo((DataBigThermo)ThermoPack.GetDataByEntry(searchListe[selectedItemChoixSearch]));
                                    break;
                            }
                            break;
                        case 1:
                        case 2:
                            {
                                // The formula text is cleaned before use: anything from '{' on is
                                // dropped and spaces are removed, so "CO {x}" becomes "CO".
                                string s = searchListe[selectedItemChoixSearch].Formule;

                                if (s.Contains("{"))
                                {
                                    s = s.Split(new char[] { '{' })[0];
                                }

                                s = s.Replace(" ", "");

                                // Only Tab 2 uses the cleaned formula; Tab 1 computes it and stops
                                // there.
                                switch (Tab)
                                {
                                    case 2:
                                        if (!string.IsNullOrEmpty(EspecesString))
                                        {
                                            EspecesString += "; ";
                                        }

                                        EspecesString += s;
                                        break;
                                }
                            }
                            break;
                    }
                }

                RaisePropertyChanged("SelectedItemChoixSearch");
            }
        }

        string searchInfo; public string SearchInfo { get { return searchInfo; } set { searchInfo = value; RaisePropertyChanged("SearchInfo"); } }
        /// <summary>
        /// Entries of the last search, replaced by executeSearch.
        /// </summary>
        ThermoPackEntryList searchListe;
        #endregion

        //*****************************************************
        #region data thermiques en liste

        ObservableCollection<ReactionEntry> reactionListe; public ObservableCollection<ReactionEntry> ReactionListe { get { return reactionListe; } set { reactionListe = value; RaisePropertyChanged("ReactionListe"); } }

        /// <summary>
        /// Initial amounts for Tabs 1 and 2. Row-1 grid edits write into it, and Finalise copies it
        /// into equilibres.Quantites.
        /// </summary>
        ObservableCollection<QuantiteEspece> quantiteListe; public ObservableCollection<QuantiteEspece> QuantiteListe { get { return quantiteListe; } set { quantiteListe = value; RaisePropertyChanged("QuantiteListe"); } }

        /// <summary>
        /// Index of the selected reaction row, -1 when none; the row commands read it.
        /// </summary>
        int selectedIndex; public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; RaisePropertyChanged("SelectedIndex"); } }
        #endregion

        //*****************************************************
        #endregion

        //*****************************************************
        // CONTROLES !!!!!
        //*****************************************************

        #region Controles

        #region Data thermo

        /// <summary>
        /// mise à jour des grandeurs de réaction après modification d'une donnée d'espèce
        /// </summary>
        /// <param name="thermoStr">type de grandeur changée</param>
        /// <param name="source"></param>
        void updateDataThermo(string thermoStr, int source)
        {
            // Pushes one species' edited value into the working reaction and reads back the
            // derived values: that species' DfG and the reaction values at 298 K and at T. It does
            // nothing while bloc is true.
            if (bloc)
                return;

            // H and S recompute G. A change to G invalidates H and S. Any other key, such as "Cp",
            // reaches no case and only sets DataChanged.
            switch (thermoStr)
            {
                // Slot n maps to reaction[n-1]; a source outside 1..5 changes no species but still
                // recomputes the reaction values.
                case "H":
                    switch (source)
                    {
                        case 1:
                            // The value is multiplied by 1000 on the way in and divided by 1000 on
                            // the way out. For example, DfH1 = -241.8 is imposed as -241800, and
                            // the G read back is shown divided by 1000.
                            reaction[0].SetDfH0_impose(DfH1 * 1000, FLAG_IMPOSE.DLOG);
                            // The fields are written directly, because going through DfG1 would
                            // impose G and clear the H and S flags.
                            dfG1 = reaction[0].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG1");
                            break;
                        case 2:
                            reaction[1].SetDfH0_impose(DfH2 * 1000, FLAG_IMPOSE.DLOG);
                            dfG2 = reaction[1].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG2");
                            break;
                        case 3:
                            reaction[2].SetDfH0_impose(DfH3 * 1000, FLAG_IMPOSE.DLOG);
                            dfG3 = reaction[2].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG3");
                            break;
                        case 4:
                            reaction[3].SetDfH0_impose(DfH4 * 1000, FLAG_IMPOSE.DLOG);
                            dfG4 = reaction[3].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG4");
                            break;
                        case 5:
                            reaction[4].SetDfH0_impose(DfH5 * 1000, FLAG_IMPOSE.DLOG);
                            dfG5 = reaction[4].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG5");
                            break;
                    }

                    // The fields are assigned directly, because the DrH, DrG and K setters would
                    // impose these values back on the reaction.
                    drH = reaction.RecalculDrH0_impose() / 1000.0;
                    drG = reaction.RecalculDrG0_impose(false) / 1000.0;
                    k = reaction.RecalculK0_impose();
                    RaisePropertyChanged("DrH");
                    RaisePropertyChanged("DrG");
                    RaisePropertyChanged("K");

                    // The values at T use the current T and Ellingham flag; H and G are divided by
                    // 1000, K is not.
                    drH_T = reaction.GetDeltaRH0_impose(T, Ellingham) / 1000.0;
                    drG_T = reaction.GetDeltaRG0_impose(T, Ellingham) / 1000.0;
                    k_T = reaction.GetK0_impose(T, Ellingham);
                    RaisePropertyChanged("DrH_T");
                    RaisePropertyChanged("DrG_T");
                    RaisePropertyChanged("K_T");

                    break;

                // S is passed without scaling, and DrS is read back without dividing by 1000.
                case "S":
                    switch (source)
                    {
                        case 1:
                            // The species' G is read back at once, because it depends on the S
                            // just imposed.
                            reaction[0].SetS0_impose(S1, FLAG_IMPOSE.DLOG);
                            dfG1 = reaction[0].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG1");
                            break;
                        case 2:
                            reaction[1].SetS0_impose(S2, FLAG_IMPOSE.DLOG);
                            dfG2 = reaction[1].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG2");
                            break;
                        case 3:
                            reaction[2].SetS0_impose(S3, FLAG_IMPOSE.DLOG);
                            dfG3 = reaction[2].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG3");
                            break;
                        case 4:
                            reaction[3].SetS0_impose(S4, FLAG_IMPOSE.DLOG);
                            dfG4 = reaction[3].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG4");
                            break;
                        case 5:
                            reaction[4].SetS0_impose(S5, FLAG_IMPOSE.DLOG);
                            dfG5 = reaction[4].DfG0_impose / 1000.0;
                            RaisePropertyChanged("DfG5");
                            break;
                    }

                    // Only S, G and K change at reaction level; DrH is left as it is.
                    drS = reaction.RecalculDrS0_impose();
                    drG = reaction.RecalculDrG0_impose(false) / 1000.0;
                    k = reaction.RecalculK0_impose();
                    RaisePropertyChanged("DrS");
                    RaisePropertyChanged("DrG");
                    RaisePropertyChanged("K");

                    // The same three values are refreshed at T.
                    drS_T = reaction.GetDeltaRS0_impose(T, Ellingham);
                    drG_T = reaction.GetDeltaRG0_impose(T, Ellingham) / 1000.0;
                    k_T = reaction.GetK0_impose(T, Ellingham);
                    RaisePropertyChanged("DrS_T");
                    RaisePropertyChanged("DrG_T");
                    RaisePropertyChanged("K_T");
                    break;

                // Imposing a free energy leaves H and S of that species undetermined, so their
                // fields are locked.
                case "G":
                    switch (source)
                    {
                        case 1:
                            // The H and S flags of that species are cleared before the value is
                            // imposed.
                            IsValideH1 = IsValideS1 = false;
                            reaction[0].SetDfG0_impose(DfG1 * 1000, FLAG_IMPOSE.DLOG);
                            break;
                        case 2:
                            IsValideH2 = IsValideS2 = false;
                            reaction[1].SetDfG0_impose(DfG2 * 1000, FLAG_IMPOSE.DLOG);
                            break;
                        case 3:
                            IsValideH3 = IsValideS3 = false;
                            reaction[2].SetDfG0_impose(DfG3 * 1000, FLAG_IMPOSE.DLOG);
                            break;
                        case 4:
                            IsValideH4 = IsValideS4 = false;
                            reaction[3].SetDfG0_impose(DfG4 * 1000, FLAG_IMPOSE.DLOG);
                            break;
                        case 5:
                            IsValideH5 = IsValideS5 = false;
                            reaction[4].SetDfG0_impose(DfG5 * 1000, FLAG_IMPOSE.DLOG);
                            break;
                    }

                    // Reaction-level H and S, at 298 K and at T, no longer follow from the data
                    // once a G is imposed.
                    IsValideDrH = IsValideDrS = IsValideDrH_T = IsValideDrS_T = false;
                    // The flag passed is true here and false in the H and S branches.
                    drG = reaction.RecalculDrG0_impose(true) / 1000.0;
                    k = reaction.RecalculK0_impose();
                    RaisePropertyChanged("DrG");
                    RaisePropertyChanged("K");

                    // Only G and K are refreshed at T.
                    drG_T = reaction.GetDeltaRG0_impose(T, Ellingham) / 1000.0;
                    k_T = reaction.GetK0_impose(T, Ellingham);
                    RaisePropertyChanged("DrG_T");
                    RaisePropertyChanged("K_T");
                    break;
            }

            // Reached by every accepted call, including an unknown key, and enables
            // RevenirData298.
            DataChanged = true;
        }

        /// <summary>
        /// mise à jour des grandeurs de réaction après modification d'une grandeur de réaction à 298 K
        /// </summary>
        /// <param name="thermoStr">type de grandeur changée</param>
        void updateDataThermo(string thermoStr)
        {
            // Imposes a reaction-level value at 298 K, marks the species fields it overrides as
            // invalid, and reads back the dependent values. bloc is not tested on entry and is
            // true during the work; on exit it is always false.
            if (bloc)
                bloc = false;

            bloc = true;

            // Each flag selects a value to read back after the value is imposed.
            bool bDrH, bDrS, rDrG, bK;
            bDrH = bDrS = rDrG = bK = false;

            // H or S → reread G and K; G → reread K; K → reread G.
            switch (thermoStr)
            {
                case "H":
                    // DrH is multiplied by 1000 on the way in, like the species values.
                    reaction.SetDeltaRH0_impose(DrH * 1000, FLAG_IMPOSE.DLOG);
                    rDrG = bK = true;
                    // A reaction enthalpy overrides the species enthalpies and free energies, so
                    // those fields are locked.
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideG1 = IsValideG2 = IsValideG3 = IsValideG4 = IsValideG5 = false;
                    break;

                case "S":
                    reaction.SetDeltaRS0_impose(DrS, FLAG_IMPOSE.DLOG);
                    rDrG = bK = true;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    IsValideG1 = IsValideG2 = IsValideG3 = IsValideG4 = IsValideG5 = false;
                    break;

                case "G":
                    // An imposed ΔrG° locks the species H and S fields, but the species G fields
                    // stay as they were.
                    reaction.SetDeltaRG0_impose(DrG * 1000, FLAG_IMPOSE.DLOG);
                    bK = true;
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    break;

                case "K":
                    // K is passed unscaled, and only DrG is read back.
                    reaction.SetK0_impose(K, FLAG_IMPOSE.DLOG);
                    rDrG = true;
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    break;
            }

            if (bDrH)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.H0);
                IsValideDrH = t.Item1;

                if (t.Item1)
                {
                    drH = t.Item2 / 1000;
                    RaisePropertyChanged("DrH");
                }
            }

            if (bDrS)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.S0);
                IsValideDrS = t.Item1;

                if (t.Item1)
                {
                    drS = t.Item2;
                    RaisePropertyChanged("DrS");
                }
            }

            // GetGrandeurStr returns (valid, value, text); when it is not valid, the displayed
            // field keeps its old value.
            if (rDrG)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.G0);

                if (t.Item1)
                {
                    drG = t.Item2 / 1000;
                    RaisePropertyChanged("DrG");
                }
            }

            // K is taken as returned, with no scaling.
            if (bK)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.K0);

                if (t.Item1)
                {
                    k = t.Item2;
                    RaisePropertyChanged("K");
                }
            }

            // The values at T are recomputed from the new 298 K data.
            updateDataDeT();

            DataChanged = true;
            // Leaves bloc false even if it was true before the call.
            bloc = false;
        }

        void updateDataThermoT(string thermoStr)
        {
            // Imposes a reaction value at the current T and reads back the dependent values at T,
            // without refreshing the 298 K fields. bloc is true while it works and always false at
            // the end.
            bloc = true;

            bool bDrH, bDrS, rDrG, bK;
            bDrH = bDrS = rDrG = bK = false;

            // Same follow-ups as at 298 K: H or S → reread G and K at T; G → reread K; K → reread
            // G.
            switch (thermoStr)
            {
                case "H":
                    // The conversion by 1000 and the temperature are both passed with the value.
                    reaction.SetDeltaRH0_T_impose(DrH_T * 1000, T, FLAG_IMPOSE.DLOG);
                    rDrG = bK = true;
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideG1 = IsValideG2 = IsValideG3 = IsValideG4 = IsValideG5 = false;
                    IsValideDrH = false;
                    break;

                case "S":
                    reaction.SetDeltaRS0_T_impose(DrS_T, T, FLAG_IMPOSE.DLOG);
                    rDrG = bK = true;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    IsValideG1 = IsValideG2 = IsValideG3 = IsValideG4 = IsValideG5 = false;
                    IsValideDrS = false;
                    break;

                case "G":
                    // A ΔrG° or K imposed at T also invalidates all four reaction fields at 298 K,
                    // not only the species fields.
                    reaction.SetDeltaRG0_T_impose(DrG_T * 1000, T, FLAG_IMPOSE.DLOG);
                    bK = true;
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    IsValideK = IsValideDrG = IsValideDrS = IsValideDrH = false;
                    break;

                case "K":
                    // K_T is passed unscaled, and only DrG_T is read back.
                    reaction.SetK0_T_impose(K_T, T, FLAG_IMPOSE.DLOG);
                    rDrG = true;
                    IsValideH1 = IsValideH2 = IsValideH3 = IsValideH4 = IsValideH5 = false;
                    IsValideS1 = IsValideS2 = IsValideS3 = IsValideS4 = IsValideS5 = false;
                    IsValideK = IsValideDrG = IsValideDrS = IsValideDrH = false;
                    break;
            }

            if (bDrH)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.H0_T);
                IsValideDrH_T = t.Item1;

                if (t.Item1)
                {
                    drH_T = t.Item2 / 1000;
                    RaisePropertyChanged("DrH_T");
                }
            }

            if (bDrS)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.S0_T);
                IsValideDrS_T = t.Item1;

                if (t.Item1)
                {
                    drS_T = t.Item2;
                    RaisePropertyChanged("DrS_T");
                }
            }

            // Only the dependent fields at T are refreshed; their 298 K counterparts are left
            // untouched.
            if (rDrG)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.G0_T);

                if (t.Item1)
                {
                    drG_T = t.Item2 / 1000;
                    RaisePropertyChanged("DrG_T");
                }
            }

            // When the read is not valid, K_T keeps its old display value.
            if (bK)
            {
                System.Tuple<bool, double, string> t = reaction.GetGrandeurStr(DATA_REACTION.K0_T);

                if (t.Item1)
                {
                    k_T = t.Item2;
                    RaisePropertyChanged("K_T");
                }
            }

            // Enables RevenirData298.
            DataChanged = true;
            bloc = false;
        }

        /// <summary>
        /// Recomputes the reaction at T and copies ΔrH°, ΔrS°, ΔrG° and K at T into the fields. It
        /// ignores bloc and bypasses the setters, so nothing is imposed back on the reaction.
        /// </summary>
        void updateDataDeT()
        {
            reaction.Recalcul(T);

            // H and G are divided by 1000; S and K are not.
            drH_T = reaction.GetDeltaRH0_impose(T, Ellingham) / 1000;
            RaisePropertyChanged("DrH_T");

            drS_T = reaction.GetDeltaRS0_impose(T, Ellingham);
            RaisePropertyChanged("DrS_T");

            drG_T = reaction.GetDeltaRG0_impose(T, Ellingham) / 1000;
            RaisePropertyChanged("DrG_T");

            // Uses the Ellingham flag, the same as the three other values.
            k_T = reaction.GetK0_impose(T, Ellingham);
            RaisePropertyChanged("K_T");
        }

        void changeStoechiometrie()
        {
        }

        /// <summary>
        /// Adds a species from the standard data. Null data and formulas already in especeListe are
        /// ignored. bloc is set here so that the slot setters in addDataThermoEspece only display
        /// the values, and addDataThermoEspece clears it at the end.
        /// </summary>
        void addDataThermo(DataThermo data)
        {
            if (data == null)
                return;

            // Duplicates are detected by formula text only.
            if (especeListe.Contains(data.Formule))
                return;

            // Must be set before addDataThermoEspece assigns DfH1…Cp5.
            bloc = true;

            EspeceReaction t = new EspeceReaction(data);

            addDataThermoEspece(t);
        }

        /// <summary>
        /// Same steps as the DataThermo overload, for data of the other base type.
        /// </summary>
        void addDataThermo(DataBigThermo data)
        {
            if (data == null)
                return;

            if (especeListe.Contains(data.Formule))
                return;

            bloc = true;

            EspeceReaction t = new EspeceReaction(data);

            addDataThermoEspece(t);
        }
        /// <summary>
        /// Appends a species to the working reaction, shows its data in the next slot, and
        /// rebalances the equation over all species added so far. If balancing succeeds, it sets
        /// coefficients and starting amounts, resets T to 298, and shows the reaction values at 298
        /// K in both the 298 K and T fields.
        /// </summary>
        void addDataThermoEspece(EspeceReaction espece)
        {
            reaction.Add(espece);

            // nbData counts every species added. From the sixth on, the species is still added to
            // the reaction and to the balancing, but no slot shows it.
            nbData++;

            // Slots 1..nbData are shown and editable, and the others are hidden. For example,
            // nbData = 2 shows slots 1 and 2 and hides slots 3 to 5.
            IsValideS1 = IsValideG1 = nbData >= 1;
            IsValideH1 = Show1 = nbData >= 1;
            // The field is written directly, so no ShowCp1 notification is raised; only
            // IsValideCp1 notifies.
            showCp1 = nbData >= 1 && !Ellingham;
            IsValideCp1 = showCp1;

            IsValideS2 = IsValideG2 = nbData >= 2;
            IsValideH2 = Show2 = nbData >= 2;
            showCp2 = nbData >= 2 && !Ellingham;
            IsValideCp2 = showCp2;

            IsValideS3 = IsValideG3 = nbData >= 3;
            IsValideH3 = Show3 = nbData >= 3;
            showCp3 = nbData >= 3 && !Ellingham;
            IsValideCp3 = showCp3;

            IsValideS4 = IsValideG4 = nbData >= 4;
            IsValideH4 = Show4 = nbData >= 4;
            showCp4 = nbData >= 4 && !Ellingham;
            IsValideCp4 = showCp4;

            IsValideS5 = IsValideG5 = nbData >= 5;
            IsValideH5 = Show5 = nbData >= 5;
            showCp5 = nbData >= 5 && !Ellingham;
            IsValideCp5 = showCp5;

            // Only the new species' slot is filled; the earlier slots keep their values.
            switch (nbData)
            {
                case 1:
                    Espece1 = espece.Formule;
                    // The displayed values are rounded to one decimal (H and G after dividing by
                    // 1000, Cp at 298). Because bloc is true, the rounded values are not pushed
                    // back, and the reaction keeps the unrounded database data.
                    DfH1 = Math.Round(espece.DeltaFH0 / 1000.0, 1);
                    S1 = Math.Round(espece.S0, 1);
                    DfG1 = Math.Round(espece.DeltaFG0 / 1000.0, 1);
                    Cp1 = Math.Round(espece.GetCp0(298), 1);
                    break;

                case 2:
                    Espece2 = espece.Formule;
                    DfH2 = Math.Round(espece.DeltaFH0 / 1000.0, 1);
                    S2 = Math.Round(espece.S0, 1);
                    DfG2 = Math.Round(espece.DeltaFG0 / 1000.0, 1);
                    Cp2 = Math.Round(espece.GetCp0(298), 1);
                    break;

                case 3:
                    Espece3 = espece.Formule;
                    DfH3 = Math.Round(espece.DeltaFH0 / 1000.0, 1);
                    S3 = Math.Round(espece.S0, 1);
                    DfG3 = Math.Round(espece.DeltaFG0 / 1000.0, 1);
                    Cp3 = Math.Round(espece.GetCp0(298), 1);
                    break;

                case 4:
                    Espece4 = espece.Formule;
                    DfH4 = Math.Round(espece.DeltaFH0 / 1000.0, 1);
                    S4 = Math.Round(espece.S0, 1);
                    DfG4 = Math.Round(espece.DeltaFG0 / 1000.0, 1);
                    Cp4 = Math.Round(espece.GetCp0(298), 1);
                    break;

                case 5:
                    Espece5 = espece.Formule;
                    DfH5 = Math.Round(espece.DeltaFH0 / 1000.0, 1);
                    S5 = Math.Round(espece.S0, 1);
                    DfG5 = Math.Round(espece.DeltaFG0 / 1000.0, 1);
                    Cp5 = Math.Round(espece.GetCp0(298), 1);
                    break;
            }

            // Added after the slot is filled, so index nbData-1 in especeListe matches
            // reaction[nbData-1].
            especeListe.Add(espece.Formule);

            // Balances the equation over all formulas added so far. Item1 tells whether balancing
            // succeeded, Item2 is the equation text, and Item3 holds one coefficient per formula
            // in especeListe order.
            Tuple<bool, string, List<double>> t2 = ClassificationUtil.Equilibre(especeListe, false, FirstStoechiometrie);

            // On failure, the earlier coefficients and reaction values are left as they were.
            if (t2.Item1)
            {
                EquationReaction = "Equation de réaction : " + t2.Item2;
                ShowEquation = true;

                for (int i = 0; i < nbData; i++)
                {
                    // reaction[i] and especeListe[i] are the same species because both were
                    // appended together. For example, coefficients -2, -1, 2 give Nu = -2, -1, 2
                    // and N0 = 2, 1, 0.
                    reaction[i].Nu = t2.Item3[i];
                    // Starting amounts as CompileEquationBilan gives them: reactants at |Nu|,
                    // products at 0.
                    reaction[i].N0 = t2.Item3[i] < 0 ? -t2.Item3[i] : 0;
                }

                // The reaction is recomputed with the new coefficients before its equation text is
                // stored.
                reaction.ResetData();
                reaction.EquationBilan = t2.Item2;

                // bloc was already true here. Setting it again makes clear that the assignments
                // below must not trigger the per-species handler.
                bloc = true;
                // The T setter runs updateDataDeT if T was not 298; the fields are then
                // overwritten below anyway.
                T = 298;
                // At 298 K the values at 298 K and at T are the same, so each pair is filled from
                // one number, written to the fields directly so nothing is imposed back.
                drH_T = drH = Math.Round(reaction.DeltaRH0_298 / 1000, 1);
                drS_T = drS = Math.Round(reaction.DeltaRS0_298, 1);
                drG_T = drG = Math.Round(reaction.DeltaRG0_298 / 1000, 1);
                // K is rounded to two decimals, the other values to one.
                k_T = k = Math.Round(reaction.K0_298, 2);
                bloc = false;

                RaisePropertyChanged("DrH_T");
                RaisePropertyChanged("DrH");
                RaisePropertyChanged("DrS_T");
                RaisePropertyChanged("DrS");
                RaisePropertyChanged("DrG_T");
                RaisePropertyChanged("DrG");
                RaisePropertyChanged("K_T");
                RaisePropertyChanged("K");
            }
            else
            {
                // The species stays in the reaction and in especeListe even when the equation
                // cannot be balanced.
                EquationReaction = "Equation de réaction non ajustée";
                ShowEquation = false;
            }

            // Ends the guard set by addDataThermo.
            bloc = false;
        }
        #endregion

        /// <summary>
        /// Reacts to a new Temperature for Tabs 1 and 2: Tab 1 revalidates every reaction row at
        /// the new temperature, and Tab 2 resends the mu°/RT cells. It does nothing while bloc is
        /// true or on Tab 0.
        /// </summary>
        void updateTemperature()
        {
            // The Equilibres setter and doInitialise set Temperature under bloc, so no
            // revalidation or cell update happens then.
            if (bloc)
                return;

            switch (Tab)
            {
                case 1:
                    // The label uses the default ToString of the value, so Temperature 1000 gives
                    // "K°(1000)".
                    K0Str = "K°(" + Temperature.ToString() + ")";

                    // Rows are revalidated on a snapshot, and the same entries are then published
                    // in a new collection so bound views reload them.
                    List<ReactionEntry> reactTmp2 = new List<ReactionEntry>(reactionListe);

                    foreach (ReactionEntry re in reactTmp2)
                    {
                        re.Validation(Temperature);
                    }

                    // Validation results are not checked here; the rows are only refreshed.
                    ReactionListe = new ObservableCollection<ReactionEntry>(reactTmp2);
                    break;

                // Only row 0 of the species table changes; the amounts in row 1 do not depend on
                // temperature.
                case 2:
                    // Nothing is sent before the first species validation or load.
                    if (dataThermoListe == null)
                        return;

                    int cc = 0;

                    foreach (DataThermoNASA dp in dataThermoListe)
                    {
                        // Same ".0" text format as in afficheTableEspeces, with columns in
                        // dataThermoListe order.
                        double val = dp.Mu0SurRT(Temperature);
                        Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
                        {
                            Source = ADCelluleSource.interne,
                            Row = 0,
                            Col = cc++,
                            Value = val.ToString(".0"),
                            Identifier = "EditeurEquilibres"
                        }));
                    }
                    break;
            }
        }

        /// <summary>
        /// Label for the equilibrium constant, "K°" at start and "K°(T)" after a temperature change
        /// on Tab 1.
        /// </summary>
        string k0Str; public string K0Str { get { return k0Str; } set { k0Str = value; RaisePropertyChanged("K0Str"); } }

        #endregion
    }
}

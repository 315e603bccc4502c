/*
 * Drives the chemical-equilibrium page. It holds either one Equilibre (a single reaction) or one
 * Equilibres (several coupled equilibria) in SimulationGraphe, mirrors its temperature, pressure,
 * volume and initial amounts in bindable properties, and turns the chosen study into a call to the
 * model's Simuler or SimulerFonction. Every load ends in UpdateSimulation, which fills menus and
 * values while bloc is set so nothing is recomputed, then releases bloc and triggers one
 * computation. Afterwards each edited value pushes itself into the model and calls updateChoix for
 * the Y curve and updateChoixYY for the second curve; with AutoCalcul off those calls only queue
 * work for deblocAutoCalcul.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using EvroZa;
using JalteNex;
using Xceed.Wpf.Toolkit.Core.Utilities;
using Thermo;
using TelriTia;
using Simulation;

using GalaSoft.MvvmLight.Messaging;
using TelbeTra;
using ChimPackPro.DataBase;


namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// FlagEquilibre follows the type of SimulationGraphe. The constructor sets it to INCONNU, and
    /// UpdateSimulation replaces that with UNIQUE for an Equilibre or MULTIPLE for an Equilibres.
    /// Most setters branch on this flag, and the calls made for the two model kinds are not
    /// interchangeable.
    /// </summary>
    public class PageEquilibreViewModel : PageBaseGrapheViewModel
    {

        #region enumeration
        /// <summary>
        /// Position of each page in listeChoixEquilibre: 0 Espèces, 1 Température, 2 Pression, 3
        /// Volume, 4 Quantité de matière, 5 Avancement, with Fonction taking 6.
        /// </summary>
        enum choix{Espece = 0,T = 1,P=2,V=3, N=4,Ksi=5,Fonction=6 }
        /// <summary>
        /// ChoixAxe codes. The tens digit gives the swept variable and the units digit the plotted
        /// quantity: 10 to 14 sweep T, 20 to 22 P, 30 to 33 V, 40 to 43 an amount and 61 to 63 the
        /// species. Codes 0 to 2 plot against the extent ξ and are handled only for a single
        /// reaction. Example: LnKdeT = 12 plots ln K against T. updateChoix also accepts -1, which
        /// clears the Y curve.
        /// </summary>
        enum choixEtude { GdeKsi = 00, DrGdeKsi = 01, AdeKsi = 02, 
                          KsideT = 10, KdeT = 11, LnKdeT = 12, FndeT = 13, NdeT=14,
                          KsideP = 20, NdeP = 21, FndeP = 22, 
                          KsideV = 30, PdeV = 31, NdeV = 32, FndeV = 33,
                          KsideN = 40, PdeN = 41, FndeN = 42, NdeN = 43,  
                          NdeEspece = 61, FracdeEspece = 62, FndeEspece = 63 };
        /// <summary>
        /// Values of ChoixAxeYY for the second Y axis, used directly as the cases of updateChoixYY.
        /// Rien hides that axis and Echo selects GRANDEUR_AXE_YY.ECHO on the graph; neither sets a
        /// quantity.
        /// </summary>
        enum choixEtudeYY { Rien = 0, Echo = 1, Ksi = 2, G = 3, DrG = 4, A = 5, N = 6, P = 7, Fn = 8 };
        #endregion

        private bool useEquilibre ;
        /// <summary>
        /// True only while FlagEquilibre is UNIQUE. The save and library commands use it to pick
        /// the single-reaction (.cpeq) or multiple-equilibria (.cpeqs) variant, so INCONNU takes
        /// the multiple path there.
        /// </summary>
        public bool UseEquilibre
        {
            get
            {
                return useEquilibre;
            }
            set
            {
                useEquilibre = value;
                RaisePropertyChanged("UseEquilibre");
            }
        }

        private FLAG_EQUILIBRE flagEquilibre;
        /// <summary>
        /// Writing the flag also recomputes UseEquilibre, so the two always agree; the flag itself
        /// raises no change notice.
        /// </summary>
        public FLAG_EQUILIBRE FlagEquilibre
        {
            get
            {
                return flagEquilibre;
            }
            set
            {
                flagEquilibre = value;
                UseEquilibre = (flagEquilibre == FLAG_EQUILIBRE.UNIQUE);
            }
        }

        List<DataCheck> selectionEspecesListe;
        /// <summary>
        /// Choices made by updateChoix and updateChoixYY: the quantities on X, Y and the second Y
        /// axis, and the transforms of Y and YY. They are passed unchanged to Simuler, so they must
        /// be set before executeAction or executeActionYY runs.
        /// </summary>
        Simulation.GRANDEUR grandeurX;
        Simulation.GRANDEUR grandeurY;
        Simulation.GRANDEUR grandeurYY;
        Simulation.TRAITEMENT traitementY;
        Simulation.TRAITEMENT traitementYY;

        public PageEquilibreViewModel() : base("TableEquilibre")
        {
            // bloc stays true through the whole constructor, so the property assignments below
            // only store values and run no simulation. Starting sweep ranges are 300 to 500 K for
            // T, 1 to 10 for P, 0.1 to 100 for V and 0 to 1 for amounts; the graph itself opens on
            // a 200 to 500 K axis.
            bloc = true;

            GrapheIdentifier = "EquilibreGraphe";
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Etude d'un équilibre", "T (K)", new EchelleParam(200, 500), "K°", new EchelleParam(0, 100));
            Graphe2DVM.TraceDefinitif = true;

            SimulationGraphe = new Equilibre();

            temperature = 298;
            pression = 1;
            volume = 1;

            reactionString = "Réaction étudiée ?";

            minT = 300;
            maxT = 500;

            minP = 1;
            maxP = 10;

            minV = 0.1;
            maxV = 100;

            minN = 0.0;
            maxN = 1;

            traitementX = TRAITEMENT.AUCUN;

            homogeneGaz = false;

            FlagEquilibre = FLAG_EQUILIBRE.INCONNU;

            // The single-reaction menu has six pages including Avancement. listeChoixEquilibres,
            // used for several equilibria, leaves it out because the extent studies are computed
            // only for one reaction. The texts must match those tested in SelectedItemChoixY.
            listeChoixEquilibre = new StringCollection();
            listeChoixEquilibre.Add("Espèces");
            listeChoixEquilibre.Add("Température");
            listeChoixEquilibre.Add("Pression");
            listeChoixEquilibre.Add("Volume");
            listeChoixEquilibre.Add("Quantité de matière");
            listeChoixEquilibre.Add("Avancement");

            listeChoixEquilibres = new StringCollection();
            listeChoixEquilibres.Add("Espèces");
            listeChoixEquilibres.Add("Température");
            listeChoixEquilibres.Add("Pression");
            listeChoixEquilibres.Add("Volume");
            listeChoixEquilibres.Add("Quantité de matière");

            // Both menus start empty. UpdateSimulation fills ListeUtil2 with the page list and
            // ListeUtil with species formulas.
            ListeHelper.ListeUtil = new StringCollection();
            ListeHelper.ListeUtil2 = new StringCollection();

            // Selects the Espèces page. The ChoixAxe assignment that follows sets the study to
            // NdeEspece, the amount of each species, with the second axis on Rien (0).
            SelectedItemChoixY = listeChoixEquilibre[0];

            ChoixAxe = (int)choixEtude.NdeEspece;
            ChoixAxeYY = 0;

            bloc = false;

        }

        #region Command
        /// <summary>
        /// Copies the database's lists of stored equilibria and exercises, single and multiple
        /// kinds, into ListeHelper for the library views. UpdateBibliotheque and
        /// UpdateBibliothequeExercice call it again after a change, so it can run many times during
        /// the page's life.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeEquilibreHomogeneGaz = ChimPackDB.ListeEquilibreHomogeneGaz;
            ListeHelper.ListeEquilibreHeterogene = ChimPackDB.ListeEquilibreHeterogene;
            ListeDossiers.Add("HomegeneGaz");
            ListeDossiers.Add("Heterogene");

            ListeHelper.ListeExerciceEquilibreHomogeneGaz = ChimPackDB.ListeExerciceEquilibreHomogeneGaz;
            ListeHelper.ListeExerciceEquilibreHeterogene = ChimPackDB.ListeExerciceEquilibreHeterogene;
            ListeHelper.ListeExerciceEquilibreCollection = ChimPackDB.ListeExerciceEquilibreCollection ;

            ListeHelper.ListeEquilibresHomogeneGaz = ChimPackDB.ListeEquilibresHomogeneGaz;
            ListeHelper.ListeEquilibresHeterogene = ChimPackDB.ListeEquilibresHeterogene;
            ListeDossiers.Add("HomegeneGaz");
            ListeDossiers.Add("Heterogene");

            ListeHelper.ListeExerciceEquilibresHomogeneGaz = ChimPackDB.ListeExerciceEquilibresHomogeneGaz;
            ListeHelper.ListeExerciceEquilibresHeterogene = ChimPackDB.ListeExerciceEquilibresHeterogene;
            ListeHelper.ListeExerciceEquilibresCollection = ChimPackDB.ListeExerciceEquilibresCollection;


        }

        protected override void ExecuteShowEditeur()
        {
            // Only asks the view, through the MVVM Light messenger, to open the equilibrium
            // editor; the dialog does the editing.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurEquilibre));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            // Each of the four add commands first calls PrepareToSave on the model, then sends the
            // single or multiple variant of its dialog message, chosen by UseEquilibre.
            SimulationGraphe.PrepareToSave();
            if (UseEquilibre)
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEquilibreBibliotheque));
            else
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEquilibresBibliotheque));

        }

        protected override void ExecuteAjouterFichier()
        {
            SimulationGraphe.PrepareToSave();
            if (UseEquilibre)
            {
                // FileExtension is set before the message goes out, so the file dialog opened in
                // response uses .cpeq for one reaction or .cpeqs for several. Load recognises the
                // same two extensions.
                FileExtension = ".cpeq";
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEquilibreFichier));
            }
            else
            {
                FileExtension = ".cpeqs";
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEquilibresFichier));
            }

        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            SimulationGraphe.PrepareToSave();
            if (UseEquilibre)
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEquilibreBibliotheque));
            else
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEquilibresBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            SimulationGraphe.PrepareToSave();
            if (UseEquilibre)
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEquilibreFichier));
            else
                Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEquilibresFichier));
        }

        public override void UpdateBibliothequeExercice(string dossier)
        {
            OnLoaded();
        }

        /// <summary>
        /// UpdateBibliothequeExercice only reruns OnLoaded. This one first lets the base class
        /// handle the entry, then reloads the lists.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);
            OnLoaded();
        }

        #endregion

        #region Update
        public override void Save(string fileName)
        {
            // Nothing is written when PrepareToSave returns false. The static Save of Equilibre or
            // Equilibres is chosen by UseEquilibre, so the cast matches the model only while
            // FlagEquilibre follows the model's type, as UpdateSimulation keeps it.
            if (SimulationGraphe.PrepareToSave())
            {
                if (UseEquilibre)
                    Equilibre.Save((Equilibre)SimulationGraphe, fileName);
                else
                    Equilibres.Save((Equilibres)SimulationGraphe, fileName);

            }
        }

        public override void Load(string fileName)
        {
            string extFile = FileUtil.FileExtension(fileName);
            // The extension is compared without its dot, so "data.cpeq" yields "cpeq". Any other
            // extension, or a load whose Item1 is null, leaves the current model and page as they
            // were.
            extFile = extFile.Replace(".", "");

            if (extFile == "cpeq")
            {
                var result = Equilibre.Load(fileName);
                if (result.Item1 != null)
                {
                    SimulationGraphe = result.Item1;
                    UpdateSimulation();
                }
            }
            else if (extFile == "cpeqs")
            {
                var result = Equilibres.Load(fileName);
                if (result.Item1 != null)
                {
                    SimulationGraphe = result.Item1;
                    UpdateSimulation();
                }
            }
        }

        public void Initialise(Equilibre equilibre)
        {
            // Builds a new Equilibre from the given one and shows it; UpdateSimulation then
            // refreshes every bound value and the curves. The overload below does the same for an
            // Equilibres.
            SimulationGraphe = new Equilibre(equilibre);
            UpdateSimulation();
        }

        public void Initialise(Equilibres equilibres)
        {
            SimulationGraphe = new Equilibres(equilibres);
            UpdateSimulation();
        }

        protected override void ExecuteCalculPonctuel()
        {
            // autoCalcul is set through its field. deblocAutoCalcul then runs whatever updateChoix
            // or updateChoixYY left pending, and the AutoCalcul property goes back to false, so a
            // one-off calculation leaves the page in deferred mode.
            autoCalcul = true;
            deblocAutoCalcul();
            AutoCalcul = false;
        }
        protected override void ExecuteCalculPonctuelYY()
        {
            // Same sequence as ExecuteCalculPonctuel. deblocAutoCalcul handles both axes, so
            // either command runs pending work for the Y and YY curves alike.
            autoCalcul = true;
            deblocAutoCalcul();
            AutoCalcul = false;
        }

        #endregion

        #region UI

        public object SelectedItem
        {
            get
            { return selectedItem; }
            set
            {
                // Picking a title loads that equilibrium from the database and shows it. The field
                // is put back to null before the change notice, so the list shows no selection and
                // picking the same title again still reaches this setter.
                this.selectedItem = value;
                if (value != null)
                {
                    SimulationGraphe = ChimPackDB.EquilibreByTitre((string)value);
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private object selectedItemEqs;
        public object SelectedItemEqs
        {
            get
            { return selectedItemEqs; }
            set
            {
                // Same pattern as SelectedItem, for several equilibria. CompleteLoad runs on the
                // loaded object before UpdateSimulation reads it.
                this.selectedItemEqs = value;
                if (value != null)
                {
                    SimulationGraphe = ChimPackDB.EquilibresByTitre((string)value);
                    ((Equilibres)SimulationGraphe).CompleteLoad();
                    UpdateSimulation();
                }
                selectedItemEqs = null;
                RaisePropertyChanged("SelectedItemEqs");
            }
        }

        #region Grandeur

        bool canModifTemperature;

        public bool CanModifTemperature
        {
            get { return canModifTemperature; }
            set
            {
                canModifTemperature = value;
                RaisePropertyChanged("CanModifTemperature");
            }
        }

        /// <summary>
        /// Each CanModif value has an origine twin holding what the model allows. updateChoix
        /// copies the twin back before locking the one variable its study sweeps.
        /// </summary>
        bool origineCanModifTemperature;

        double temperature;
        public double Temperature
        {
            get { return temperature; }
            set
            {
                // While bloc is set the value is only stored. Otherwise the model is recalculated
                // at the new temperature first. For one reaction the value is kept only if
                // Recalcul succeeds; on failure an error box appears and the old value stays. The
                // change notice is raised in every case, so a refused value snaps back in the
                // view.
                if (bloc)
                {
                    temperature = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ok = Equilibre.Reaction.Recalcul(value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            Equilibres.Recalcul(value);
                            break;
                    }
                    if (ok)
                    {
                        temperature = value;

                        // The species table is refreshed because formulas and states depend on T.
                        // Passing false keeps the amounts typed in the boxes.
                        updateTableauReactif(false);
                        // force = true makes both curves recompute even though the study choice
                        // itself hasn't changed.
                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("Temperature");
            }
        }

        bool canModifPression;

        public bool CanModifPression
        {
            get { return canModifPression; }
            set
            {
                canModifPression = value;
                RaisePropertyChanged("CanModifPression");
            }
        }

        bool origineCanModifPression;

        double pression;
        public double Pression
        {
            get { return pression; }
            set
            {
                // Unlike Temperature, the field is written before the model is touched. For
                // several equilibria, setting a pressure also makes the model isobaric (IsoP true,
                // IsoV false); the view's IsoP and IsoMachin are left as they were.
                pression = value;
                if (!bloc)
                {
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            Equilibre.Reaction.P0 = value;
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            Equilibres.P = value;
                            Equilibres.IsoP = true;
                            Equilibres.IsoV = false;
                            break;
                    }


                    updateChoix(oldChoix, true);
                    updateChoixYY(ec, true);
                }
                RaisePropertyChanged("Pression");
            }
        }

        bool canModifVolume;

        public bool CanModifVolume
        {
            get { return canModifVolume; }
            set
            {
                canModifVolume = value;
                RaisePropertyChanged("CanModifVolume");
            }
        }

        bool origineCanModifVolume;

        double volume;
        public double Volume
        {
            get { return volume; }
            set
            {
                // Mirror of Pression: for several equilibria, setting a volume makes the model
                // isochoric (IsoV true, IsoP false) before both curves are recomputed.
                volume = value;
                if (!bloc)
                {
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            Equilibre.Reaction.V0 = value;
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            Equilibres.V = value;
                            Equilibres.IsoV = true;
                            Equilibres.IsoP = false;
                            break;
                    }


                    updateChoix(oldChoix, true);
                    updateChoixYY(ec, true);
                }
                RaisePropertyChanged("Volume");
            }
        }
        #endregion

        #region Inventaire

        /// <summary>
        /// UseN1 to UseN7 tell the view which amount boxes to enable. updateTableauReactif sets
        /// UseNk to nb &gt;= k, so a three-species reaction enables boxes 1 to 3 and disables the
        /// rest.
        /// </summary>
        bool useN1;

        public bool UseN1
        {
            get { return useN1; }
            set
            {
                useN1 = value;
                RaisePropertyChanged("UseN1");
            }
        }

        bool useN2;

        public bool UseN2
        {
            get { return useN2; }
            set
            {
                useN2 = value;
                RaisePropertyChanged("UseN2");
            }
        }

        bool useN3;

        public bool UseN3
        {
            get { return useN3; }
            set
            {
                useN3 = value;
                RaisePropertyChanged("UseN3");
            }
        }

        bool useN4;

        public bool UseN4
        {
            get { return useN4; }
            set
            {
                useN4 = value;
                RaisePropertyChanged("UseN4");
            }
        }

        bool useN5;

        public bool UseN5
        {
            get { return useN5; }
            set
            {
                useN5 = value;
                RaisePropertyChanged("UseN5");
            }
        }

        bool useN6;

        public bool UseN6
        {
            get { return useN6; }
            set
            {
                useN6 = value;
                RaisePropertyChanged("UseN6");
            }
        }

        bool useN7;

        public bool UseN7
        {
            get { return useN7; }
            set
            {
                useN7 = value;
                RaisePropertyChanged("UseN7");
            }
        }

        bool useNInerte;

        public bool UseNInerte
        {
            get { return useNInerte; }
            set
            {
                useNInerte = value;
                RaisePropertyChanged("UseNInerte");
            }
        }

        /// <summary>
        /// C1Str to C7Str hold the formula shown beside each box, as given by GetFormule for the
        /// current temperature. A slot with no species gets an empty string.
        /// </summary>
        string c1Str;

        public string C1Str
        {
            get { return c1Str; }
            set
            {
                c1Str = value;
                RaisePropertyChanged("C1Str");
            }
        }

        string c2Str;

        public string C2Str
        {
            get { return c2Str; }
            set
            {
                c2Str = value;
                RaisePropertyChanged("C2Str");
            }
        }

        string c3Str;

        public string C3Str
        {
            get { return c3Str; }
            set
            {
                c3Str = value;
                RaisePropertyChanged("C3Str");
            }
        }

        string c4Str;

        public string C4Str
        {
            get { return c4Str; }
            set
            {
                c4Str = value;
                RaisePropertyChanged("C4Str");
            }
        }

        string c5Str;

        public string C5Str
        {
            get { return c5Str; }
            set
            {
                c5Str = value;
                RaisePropertyChanged("C5Str");
            }
        }

        string c6Str;

        public string C6Str
        {
            get { return c6Str; }
            set
            {
                c6Str = value;
                RaisePropertyChanged("C6Str");
            }
        }

        string c7Str;

        public string C7Str
        {
            get { return c7Str; }
            set
            {
                c7Str = value;
                RaisePropertyChanged("C7Str");
            }
        }

        double n1;

        /// <summary>
        /// N1 to N7 map box k to species index k − 1 of the model, through SetEspeceNInitial for
        /// one reaction or SetN0 for several. While bloc is set only the field changes; otherwise
        /// the amount goes to the model and both curves are recomputed with force.
        /// </summary>
        public double N1
        {
            get { return n1; }
            set
            {
                if (bloc)
                {
                    n1 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(0, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(0, value);
                            break;
                    }
                    if (ok)
                    {
                        n1 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N1");
            }
        }

        double n2;

        public double N2
        {
            get { return n2; }
            set
            {
                if (bloc)
                {
                    n2 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(1, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(1, value);
                            break;
                    }
                    if (ok)
                    {
                        n2 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N2");
            }
        }

        double n3;

        public double N3
        {
            get { return n3; }
            set
            {
                if (bloc)
                {
                    n3 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(2, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(2, value);
                            break;
                    }
                    if (ok)
                    {
                        n3 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N3");
            }
        }

        double n4;

        public double N4
        {
            get { return n4; }
            set
            {
                if (bloc)
                {
                    n4 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(3, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(3, value);
                            break;
                    }
                    if (ok)
                    {
                        n4 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N4");
            }
        }

        double n5;

        public double N5
        {
            get { return n5; }
            set
            {
                if (bloc)
                {
                    n5 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(4, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(4, value);
                            break;
                    }
                    if (ok)
                    {
                        n5 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N5");
            }
        }

        double n6;

        public double N6
        {
            get { return n6; }
            set
            {
                if (bloc)
                {
                    n6 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(5, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(5, value);
                            break;
                    }
                    if (ok)
                    {
                        n6 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N6");
            }
        }

        double n7;

        public double N7
        {
            get { return n7; }
            set
            {
                if (bloc)
                {
                    n7 = value;
                }
                else
                {
                    bool ok = true;
                    switch (FlagEquilibre)
                    {
                        case FLAG_EQUILIBRE.UNIQUE:
                            ((Equilibre)SimulationGraphe).SetEspeceNInitial(6, value);
                            break;
                        case FLAG_EQUILIBRE.MULTIPLE:
                            ((Equilibres)SimulationGraphe).SetN0(6, value);
                            break;
                    }
                    if (ok)
                    {
                        n7 = value;

                        updateChoix(oldChoix, true);
                        updateChoixYY(ec, true);

                    }
                    else
                        MessageBox.Show("Erreur dans la Simulation");
                }
                RaisePropertyChanged("N7");
            }
        }

        double nInerte;

        public double NInerte
        {
            get { return nInerte; }
            set
            {
                // Inert gas amount, meaningful only for a single reaction. With no Equilibre
                // loaded the setter returns at once and raises no change notice.
                if (Equilibre == null) return;
                else
                {
                    // Before the model reports GoodInitialisation the value is only stored.
                    // Afterwards SetEspeceNInerteGaz must accept it; otherwise an error box
                    // appears and the old value stays. A nonzero amount also adds one slot to the
                    // mole-fraction plot in updateChoix.
                    if (bloc || !((Equilibre)SimulationGraphe).GoodInitialisation)
                    {
                        nInerte = value;
                    }
                    else
                    {
                        if (((Equilibre)SimulationGraphe).SetEspeceNInerteGaz(value))

                        {
                            nInerte = value;

                            updateChoix(oldChoix, true);
                            updateChoixYY(ec, true);

                        }
                        else
                            MessageBox.Show("Erreur dans la Simulation");
                    }
                    RaisePropertyChanged("NInerte");
                }
            }
        }

        #endregion

        #region Entete

        /// <summary>
        /// Header text: "Equilibre : " followed by the balance equation for one reaction, or the
        /// page title for several. The constructor's placeholder shows until a model is loaded.
        /// </summary>
        private string reactionString;
        public string ReactionString
        {
            get
            {
                return reactionString;
            }
            set
            {
                reactionString = value;
                RaisePropertyChanged("ReactionString");
            }
        }
        #endregion

        #region Etat

        bool flagGaz;

        /// <summary>
        /// Setting FlagGaz also writes CanModifPression with the same value, so whichever of the
        /// two is assigned last decides whether pressure can be edited.
        /// </summary>
        public bool FlagGaz
        {
            get { return flagGaz; }
            set
            {
                flagGaz = value;
                CanModifPression = flagGaz;
                RaisePropertyChanged("FlagGaz");
            }
        }
        bool isoP;
        /// <summary>
        /// IsoP and IsoV are kept opposite, and IsoMachin holds 0 for isobaric and 1 for isochoric.
        /// The fields are written directly so the setters don't call one another. Both curves are
        /// recomputed before the three change notices go out. This setter doesn't touch the model.
        /// </summary>
        public bool IsoP
        {
            get
            {
                return isoP;
            }
            set
            {
                isoP = value;
                isoV = !value;
                isoMachin = value ? 0 : 1;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);

                RaisePropertyChanged("IsoV");
                RaisePropertyChanged("IsoP");
                RaisePropertyChanged("IsoMachin");
            }
        }
        bool isoV;
        public bool IsoV
        {
            get
            {
                return isoV;
            }
            set
            {
                isoV = value;
                isoP = !value;
                isoMachin = value ? 1 : 0;

                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);

                RaisePropertyChanged("IsoV");
                RaisePropertyChanged("IsoP");
                RaisePropertyChanged("IsoMachin");
            }
        }

        int isoMachin;
        /// <summary>
        /// IsoMachin is the setter that pushes the choice into the model: 0 means isobaric and any
        /// other value isochoric. Example: 1 gives IsoP false, so FlagIsoP (or Equilibres.IsoP)
        /// becomes false, pressure is locked and volume editable. The IsoP assignment already
        /// recomputes both curves; updateChoix runs once more after the model has changed.
        /// </summary>
        public int IsoMachin
        {
            get
            {
                return isoMachin;
            }
            set
            {
                isoMachin = value;
                IsoP = isoMachin == 0;
                switch (FlagEquilibre)
                {
                    case FLAG_EQUILIBRE.UNIQUE:
                        Equilibre.Reaction.FlagIsoP = IsoP;
                        CanModifPression = origineCanModifPression = Equilibre.Reaction.FlagIsoP;
                        CanModifVolume = origineCanModifVolume = !Equilibre.Reaction.FlagIsoP;
                        break;
                    case FLAG_EQUILIBRE.MULTIPLE:
                        Equilibres.IsoP = IsoP;
                        CanModifPression = origineCanModifPression = Equilibres.IsoP;
                        CanModifVolume = origineCanModifVolume = !Equilibres.IsoP;
                        break;
                }

                updateChoix(ChoixAxe, true);
                RaisePropertyChanged("IsoMachin");
            }
        }
        bool homogeneGaz;

        public bool HomogeneGaz
        {
            get { return homogeneGaz; }
            set
            {
                homogeneGaz = value;
                RaisePropertyChanged("HomogeneGaz");
            }
        }

        /// <summary>
        /// At most one of these two is non-null, depending on the type of SimulationGraphe. Code
        /// tests them for null rather than casting blindly.
        /// </summary>
        public Equilibre Equilibre { get { return SimulationGraphe is Equilibre ? (Equilibre)SimulationGraphe : null; } }
        public Equilibres Equilibres { get { return SimulationGraphe is Equilibres ? (Equilibres)SimulationGraphe : null; } }

        #endregion



        #endregion

        #region Update

        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            // base.UpdateSimulation runs even with no model; everything after this test needs one.
            if (SimulationGraphe == null)
                return;

            // An untitled model is shown as "Equilibres" in the "Personnel" folder.
            Titre = string.IsNullOrEmpty(SimulationGraphe.Titre) ? "Equilibres" : SimulationGraphe.Titre;
            Dossier = string.IsNullOrEmpty(SimulationGraphe.Dossier) ? "Personnel" : SimulationGraphe.Dossier;
            Enonce = SimulationGraphe.EnonceExercice;
            Reponse = SimulationGraphe.ReponseExercice;

            // These calls also set FlagEquilibre. They must come before the lines below, which
            // read the menus they fill.
            if (SimulationGraphe is Equilibre)
                updateSimulationUnique();

            else if (SimulationGraphe is Equilibres)
                updateSimulationMultiple();

            // The custom function is reset for each model, so a function validated for the
            // previous model isn't replayed by updateChoix.
            UseFonction = false;
            fonctionValide = false;

            // A StringCollection tells no one of its changes: the lists just filled are handed
            // over again as new collections, so that the axis and species combo boxes read them.
            ListeHelper.ListeUtil2 = copie(ListeHelper.ListeUtil2);
            ListeHelper.ListeUtil = copie(ListeHelper.ListeUtil);

            // Selecting the first page (Espèces in both menus) makes SelectedItemChoixY restore
            // that page's remembered study into ChoixAxe.
            SelectedItemChoixY = ListeHelper.ListeUtil2[0];

            ChoixAxeYY = 0;

            grandeurYY = Simulation.GRANDEUR.RIEN;

            // Reassigning the current temperature, with bloc now false, runs the full Temperature
            // setter. The model is recalculated, the species table refreshed and both curves
            // recomputed. For several equilibria this is the only computation after loading.
            Temperature = temperature;

        }


        /// <summary>
        /// Builds a new StringCollection with the same strings in the same order; an empty list
        /// gives an empty copy.
        /// </summary>
        private static StringCollection copie(StringCollection liste)
        {
            StringCollection c = new StringCollection();
            c.AddRange(liste.Cast<string>().ToArray());
            return c;
        }

        private void updateSimulationUnique()
        {
            // The page menu is rebuilt only when coming from another kind of model or when it is
            // empty. Reloading one single reaction after another keeps the same menu items.
            if (FlagEquilibre != FLAG_EQUILIBRE.UNIQUE || ListeHelper.ListeUtil2.Count == 0)
            {
                ListeHelper.ListeUtil2.Clear();
                foreach (string s in listeChoixEquilibre)
                    ListeHelper.ListeUtil2.Add(s);
            }
            FlagEquilibre = FLAG_EQUILIBRE.UNIQUE;

            if (Equilibre != null)
            {
                // bloc holds from here on. The Temperature, Pression and Volume assignments below
                // only store values, and the updateChoix calls made by IsoP return at once.
                bloc = true;

                ReactionString = "Equilibre : " + Equilibre.Reaction.EquationBilan;

                ListeHelper.ListeUtil.Clear();
                foreach (EspeceReaction e in Equilibre.Reaction)
                {
                    ListeHelper.ListeUtil.Add(e.Formule);
                }
                // The first species becomes the target of amount sweeps. An empty reaction gives
                // "", which the SelectedItemChoixEspece setter ignores.
                SelectedItemChoixEspece = ListeHelper.ListeUtil.Count > 0 ? ListeHelper.ListeUtil[0] : "";

                // Passing true shows the reaction's initial amounts in the Nk boxes.
                updateTableauReactif(true);

                Temperature = Equilibre.Reaction.T0;
                Pression = Equilibre.Reaction.P0;
                Volume = Equilibre.Reaction.V0;

                // Temperature is editable only when Reaction.PossedeDeltaRH0 is true; pressure
                // when the reaction is isobaric and volume otherwise. The origine values keep
                // these for updateChoix to restore.
                CanModifTemperature = origineCanModifTemperature = Equilibre.Reaction.PossedeDeltaRH0;
                CanModifPression = origineCanModifPression = Equilibre.Reaction.FlagIsoP;
                CanModifVolume = origineCanModifVolume = !Equilibre.Reaction.FlagIsoP;
                IsoP = Equilibre.Reaction.FlagIsoP;



                ExecuteEffacerMemoire();

                // Each page's remembered study goes back to its first entry, for example the T
                // page to KsideT (10), so a new reaction never opens on a study chosen for the
                // previous one.
                oldChoixYKsi = (int)choixEtude.GdeKsi;
                oldChoixYT = (int)choixEtude.KsideT;
                oldChoixYP = (int)choixEtude.KsideP;
                oldChoixYV = (int)choixEtude.KsideV;
                oldChoixYN = (int)choixEtude.KsideN;
                oldChoixYEspece = (int)choixEtude.NdeEspece;

                bloc = false;
                // force = true, so the species amounts are computed even though ChoixAxe may
                // already equal NdeEspece.
                updateChoix(oldChoixYEspece, true);

            }

        }

        private void updateSimulationMultiple()
        {
            // Same structure as updateSimulationUnique, for several equilibria. Temperature is
            // always editable, and pressure and volume follow Equilibres.IsoP and IsoV. No
            // computation is started here; UpdateSimulation triggers it afterwards.
            if (FlagEquilibre != FLAG_EQUILIBRE.MULTIPLE || ListeHelper.ListeUtil2.Count == 0)
            {
                ListeHelper.ListeUtil2.Clear();
                foreach (string s in listeChoixEquilibres)
                    ListeHelper.ListeUtil2.Add(s);
            }
            FlagEquilibre = FLAG_EQUILIBRE.MULTIPLE;

            if (Equilibres != null)
            {
                bloc = true;

                ReactionString = Titre;

                ListeHelper.ListeUtil.Clear();
                foreach (QuantiteEspece e in Equilibres.Quantites)
                {
                    ListeHelper.ListeUtil.Add(e.Espece);
                }
                SelectedItemChoixEspece = ListeHelper.ListeUtil.Count > 0 ? ListeHelper.ListeUtil[0] : "";

                updateTableauReactif(true);

                Temperature = Equilibres.T;
                Pression = Equilibres.P;
                Volume = Equilibres.V;

                CanModifTemperature = true;
                CanModifPression = origineCanModifPression = Equilibres.IsoP;
                CanModifVolume = origineCanModifVolume = Equilibres.IsoV;
                IsoP = Equilibres.IsoP;
                FlagGaz = false;


                ExecuteEffacerMemoire();

                // The remembered studies default to the amount plot of each page, since the extent
                // studies exist only for one reaction.
                oldChoixYT = (int)choixEtude.NdeT;
                oldChoixYP = (int)choixEtude.NdeP;
                oldChoixYV = (int)choixEtude.NdeV;
                oldChoixYN = (int)choixEtude.NdeN;
                oldChoixYEspece = (int)choixEtude.NdeEspece;

                bloc = false;
            }

        }


        void updateTableauReactif(bool updateNi)
        {
            // Dispatches on FlagEquilibre; with INCONNU the table is left as it is. For a single
            // reaction, updateNi decides whether the amount boxes are reloaded from the model.
            switch (FlagEquilibre)
            {
                case FLAG_EQUILIBRE.UNIQUE:
                    updateTableauReactifUnique(updateNi);
                    break;
                case FLAG_EQUILIBRE.MULTIPLE:
                    updateTableauReactifMultiple(updateNi);
                    break;
            }

        }

        void updateTableauReactifUnique(bool updateNi)
        {
            if (Equilibre == null) return;

            // Fills at most six slots. FlagGaz starts false and turns true as soon as one species
            // is a gas at the current temperature.
            int nb = Equilibre.Reaction.Count();
            FlagGaz = false;
            #region Espece 1

            UseN1 = nb >= 1;
            C1Str = nb >= 1 ? Equilibre.Reaction[0].GetFormule(Temperature, true) : "";
            if (nb >= 1)
            {
                if (Equilibre.Reaction[0].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                // The boxes show the initial amounts the model computes with (N0 of the loaded
                // reaction). Example: "Dissociation de PCl5" gives N1 = 0.5, N2 = 0, N3 = 0.
                if (updateNi)
                {
                    N1 = Equilibre.Reaction.GetN0(0);

                }
            }
            #endregion

            #region Espece 2

            UseN2 = nb >= 2;
            C2Str = nb >= 2 ? Equilibre.Reaction[1].GetFormule(Temperature, true) : "";
            if (nb >= 2)
            {
                if (Equilibre.Reaction[1].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                if (updateNi)
                {
                    N2 = Equilibre.Reaction.GetN0(1);
                }
            }

            #endregion

            #region Espece 3

            UseN3 = nb >= 3;
            C3Str = nb >= 3 ? Equilibre.Reaction[2].GetFormule(Temperature, true) : "";
            if (nb >= 3)
            {
                if (Equilibre.Reaction[2].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                if (updateNi)
                {
                    N3 = Equilibre.Reaction.GetN0(2);
                }
            }

            #endregion

            #region Espece 4
            UseN4 = nb >= 4;
            C4Str = nb >= 4 ? Equilibre.Reaction[3].GetFormule(Temperature, true) : "";
            if (nb >= 4)
            {
                if (Equilibre.Reaction[3].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                if (updateNi)
                {
                    N4 = Equilibre.Reaction.GetN0(3);
                }
            }
            #endregion

            #region Espece 5
            UseN5 = nb >= 5;
            C5Str = nb >= 5 ? Equilibre.Reaction[4].GetFormule(Temperature, true) : "";
            if (nb >= 5)
            {
                if (Equilibre.Reaction[4].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                if (updateNi)
                {
                    N5 = Equilibre.Reaction.GetN0(4);
                }
            }
            #endregion

            #region Espece 6
            UseN6 = nb >= 6;
            C6Str = nb >= 6 ? Equilibre.Reaction[5].GetFormule(Temperature, true) : "";
            if (nb >= 6)
            {
                if (Equilibre.Reaction[5].GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    FlagGaz = true;
                }
                if (updateNi)
                {
                    N6 = Equilibre.Reaction.GetN0(5);
                }
            }
            #endregion

            #region Inberte
            // A full reload also brings the inert amount back to 0. It goes through the NInerte
            // setter, which only stores it while bloc is set.
            if (updateNi)
                NInerte = 0;
            #endregion

            // HomogeneGaz is evaluated at the current temperature, so it can change whenever
            // Temperature changes.
            HomogeneGaz = Equilibre.IsHomogeneGaz(Temperature);

            // Help text for function entry, with one line per species: Nk, plus Pk when the
            // species is a gas. Example: if species 1 is gaseous and species 2 is not, the lines
            // read "N1, P1 pour" and "N2 pour", each followed by the formula.
            MessageFonction = "Utilisez comme variables ou paramètres :\n T, P, V, K, Qr, R" +
            "\nUtilisez les quantités, pressions partielles :\n";
            int j = 1;
            foreach (EspeceReaction es in Equilibre.Reaction)
            {
                MessageFonction = MessageFonction + "N" + j;
                if (es.GetEtat(Temperature) == JalteNex.ETAT.GAZ)
                {
                    MessageFonction = MessageFonction + ", P" + j;
                }
                MessageFonction = MessageFonction + " pour " + es.Formule + "\n";
                j++;
            }
        }

        void updateTableauReactifMultiple(bool updateNi)
        {
            if (Equilibres == null) return;

            // Counterpart for several equilibria, with up to seven slots. The amounts are reread
            // from the model on every call. When this runs from the Temperature setter, bloc is
            // false, so each Nk assignment goes through its setter, writes the amount back with
            // SetN0 and recomputes both curves.
            int nb = Equilibres.NbEspeces;
            FlagGaz = false;
            #region Espece 1

            UseN1 = nb >= 1;
            C1Str = nb >= 1 ? Equilibres.GetFormule(0, Temperature, true) : "";
            if (nb >= 1)
            {
                N1 = Equilibres.GetN0(0);
            }
            #endregion

            #region Espece 2
            UseN2 = nb >= 2;
            C2Str = nb >= 2 ? Equilibres.GetFormule(1, Temperature, true) : "";
            if (nb >= 2)
            {
                N2 = Equilibres.GetN0(1);
            }
            #endregion

            #region Espece 3
            UseN3 = nb >= 3;
            C3Str = nb >= 3 ? Equilibres.GetFormule(2, Temperature, true) : "";
            if (nb >= 3)
            {
                N3 = Equilibres.GetN0(2);
            }
            #endregion

            #region Espece 4
            UseN4 = nb >= 4;
            C4Str = nb >= 4 ? Equilibres.GetFormule(3, Temperature, true) : "";
            if (nb >= 4)
            {
                N4 = Equilibres.GetN0(3);
            }
            #endregion

            #region Espece 5
            UseN5 = nb >= 5;
            C5Str = nb >= 5 ? Equilibres.GetFormule(4, Temperature, true) : "";
            if (nb >= 5)
            {
                N5 = Equilibres.GetN0(4);
            }
            #endregion

            #region Espece 6
            UseN6 = nb >= 6;
            C6Str = nb >= 6 ? Equilibres.GetFormule(5, Temperature, true) : "";
            if (nb >= 6)
            {
                N6 = Equilibres.GetN0(5);
            }
            #endregion

            #region Espece 7
            UseN7 = nb >= 7;
            C7Str = nb >= 7 ? Equilibres.GetFormule(6, Temperature, true) : "";
            if (nb >= 7)
            {
                N7 = Equilibres.GetN0(6);
            }
            #endregion

            // Same help text as for one reaction, built from the Quantites list and each entry's
            // Etat.
            MessageFonction = "Utilisez comme variables ou paramètres :\n T, P, V, K, Qr, R" +
                "\nUtilisez les quantités, pressions partielles :\n";
            int j = 1;
            foreach (QuantiteEspece es in Equilibres.Quantites)
            {
                MessageFonction = MessageFonction + "N" + j;
                if (es.Etat == ETAT.GAZ)
                {
                    MessageFonction = MessageFonction + ", P" + j;
                }
                MessageFonction = MessageFonction + " pour " + es.Espece + "\n";
                j++;
            }
        }

        #endregion

        #region UI

        #region DLogYY

        private bool isDlogYOpen;
        public bool IsDlogYOpen
        {
            get { return isDlogYOpen; }
            set
            {
                // Opening the Y dialog puts ChoixAxe back to oldChoix, the study last handled,
                // under bloc so the assignment triggers nothing. While the dialog is open,
                // executeAction and ExecuteValiderFonction ask the model to reset its results.
                isDlogYOpen = value;
                if (isDlogYOpen)
                {
                    bloc = true;
                    ChoixAxe = oldChoix;
                    bloc = false;
                }
                RaisePropertyChanged("IsDlogYOpen");
            }
        }
        #endregion

        #region Choix

        StringCollection listeChoixEquilibre;
        StringCollection listeChoixEquilibres;

        private string selectedItemChoixEspece;
        public string SelectedItemChoixEspece
        {
            get { return selectedItemChoixEspece; }
            set
            {
                // Null or empty values are ignored but still notified, so the view keeps the
                // previous species. A real change recomputes the Y curve with force, because
                // amount sweeps and functions of N depend on the species.
                if (!string.IsNullOrEmpty(value))
                {
                    selectedItemChoixEspece = value;
                    updateChoix(ChoixAxe, true);
                }
                RaisePropertyChanged("SelectedItemChoixEspece");
            }
        }
        private string selectedItemChoixY;
        public string SelectedItemChoixY
        {
            get { return selectedItemChoixY; }
            // The menu text must match listeChoixEquilibre / listeChoixEquilibres exactly. Each
            // flag is set from that text, and the page's remembered study is restored. On the
            // temperature page, the T or 1/T choice of the X axis is restored as well.
            set
            {


                if (!string.IsNullOrEmpty(value))
                {
                    selectedItemChoixY = value;
                    // When the text names a page exactly one flag becomes true; an unknown text
                    // turns them all off and leaves ChoixAxe unchanged.
                    ShowPageKsi = selectedItemChoixY == "Avancement";
                    ShowPageT = selectedItemChoixY == "Température";
                    ShowPageP = selectedItemChoixY == "Pression";
                    ShowPageV = selectedItemChoixY == "Volume";
                    ShowPageN = selectedItemChoixY == "Quantité de matière";
                    ShowPageFonction = selectedItemChoixY == "Fonction personnelle";
                    ShowPageEspece = selectedItemChoixY == "Espèces";

                    if (ShowPageKsi) ChoixAxe = oldChoixYKsi;
                    // ShowPageT doesn't restore ChoixAxe itself, so the temperature page relies on
                    // this block for both its X scale and its study.
                    if (ShowPageT)
                    {
                        ChoixAxeX = oldChoixAxeXT;
                        ChoixAxe = oldChoixYT;
                    }
                    if (ShowPageP) ChoixAxe = oldChoixYP;
                    if (ShowPageV) ChoixAxe = oldChoixYV;
                    if (ShowPageN) ChoixAxe = oldChoixYN;
                    if (ShowPageEspece) ChoixAxe = oldChoixYEspece;
                    if (ShowPageFonction) ChoixAxe = oldChoixYFonction;
                }

                RaisePropertyChanged("SelectedItemChoixY");
            }
        }

        /// <summary>
        /// Last study chosen on each page. updateChoix writes these whenever a study of that page
        /// runs, and they are restored when the page is shown again. oldChoixAxeXT keeps the X
        /// scale of the temperature page: 0 linear, 1 for 1/T.
        /// </summary>
        int oldChoixYKsi;
        int oldChoixYT;
        int oldChoixYP;
        int oldChoixYV;
        int oldChoixYN;
        int oldChoixYFonction;
        int oldChoixYEspece;
        int oldChoixAxeXT;

        bool showPageKsi;
        public bool ShowPageKsi
        {
            get { return showPageKsi; }
            set
            {
                showPageKsi = value;
                // Turning a page on restores its remembered study into ChoixAxe; turning it off
                // changes nothing else.
                if (showPageKsi) ChoixAxe = oldChoixYKsi;
                RaisePropertyChanged("ShowPageKsi");
            }
        }

        bool showPageT;
        public bool ShowPageT
        {
            get { return showPageT; }
            set
            {
                showPageT = value;
                RaisePropertyChanged("ShowPageT");
            }
        }

        bool showPageP;
        public bool ShowPageP
        {
            get { return showPageP; }
            set
            {
                showPageP = value;
                if (showPageP) ChoixAxe = oldChoixYP;
                RaisePropertyChanged("ShowPageP");
            }
        }
        bool showPageV;
        public bool ShowPageV
        {
            get { return showPageV; }
            set
            {
                showPageV = value;
                if (showPageV) ChoixAxe = oldChoixYV;
                RaisePropertyChanged("ShowPageV");
            }
        }

        bool showPageN;
        public bool ShowPageN
        {
            get { return showPageN; }
            set
            {
                showPageN = value;
                if (showPageN) ChoixAxe = oldChoixYN;
                RaisePropertyChanged("ShowPageN");
            }
        }

        bool showPageFonction;
        public bool ShowPageFonction
        {
            get { return showPageFonction; }
            set
            {
                showPageFonction = value;
                if (showPageFonction) ChoixAxe = oldChoixYFonction;
                RaisePropertyChanged("ShowPageFonction");
            }
        }
        #endregion

        #region Fonction

        /// <summary>
        /// True once a custom function has been computed for the Y curve (or YY for the second).
        /// updateChoix and updateChoixYY rerun the function only then; UpdateSimulation clears
        /// fonctionValide for each new model.
        /// </summary>
        bool fonctionValide;
        bool fonctionValideYY;

        public bool UseFonction
        {
            get { return useFonction; }
            set
            {
                useFonction = value;
                RaisePropertyChanged("UseFonction");
            }
        }
        bool useFonction;

        public bool UseFonctionYY
        {
            get { return useFonctionYY; }
            set
            {
                useFonctionYY = value;
                RaisePropertyChanged("UseFonctionYY");
            }
        }
        bool useFonctionYY;

        string aideFonction;
        public string AideFonction
        {
            get { return aideFonction; }
            set
            {
                aideFonction = value;
                RaisePropertyChanged("AideFonction");
            }
        }

        bool showPageEspece;
        public bool ShowPageEspece
        {
            get { return showPageEspece; }
            set
            {
                showPageEspece = value;
                if (showPageEspece) ChoixAxe = oldChoixYEspece;
                RaisePropertyChanged("ShowPageEspece");
            }
        }

        #endregion

        #region Param Choix

        /// <summary>
        /// Transform of the X axis, AUCUN or INVERSE (1/T), set by updateChoixX. executeAction and
        /// executeActionYY pass it to Simuler for every study, while the function sweeps use it
        /// only for temperature.
        /// </summary>
        Simulation.TRAITEMENT traitementX;

        /// <summary>
        /// Range of the current X sweep, copied from the page's Min and Max in updateChoix. For a
        /// species plot it runs from 0 to the number of species.
        /// </summary>
        double minX;
        double maxX = 1;
        #region Temperature

        double minT;

        public double MinT
        {
            get { return minT; }
            set
            {
                // Each range setter stores the bound and recomputes both curves with force, even
                // when the current study doesn't sweep that variable.
                this.minT = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MinT");
            }
        }

        double maxT;

        public double MaxT
        {
            get { return maxT; }
            set
            {
                this.maxT = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MaxT");
            }
        }
        #endregion

        double minP;

        public double MinP
        {
            get { return minP; }
            set
            {
                this.minP = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MinP");
            }
        }

        double maxP;

        public double MaxP
        {
            get { return maxP; }
            set
            {
                this.maxP = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MaxP");
            }
        }

        double minV;

        public double MinV
        {
            get { return minV; }
            set
            {
                this.minV = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MinV");
            }
        }

        double maxV;

        public double MaxV
        {
            get { return maxV; }
            set
            {
                this.maxV = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MaxV");
            }
        }

        double minN;

        public double MinN
        {
            get { return minN; }
            set
            {
                this.minN = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);
                this.RaisePropertyChanged("MinN");
            }
        }

        double maxN;

        public double MaxN
        {
            get { return maxN; }
            set
            {
                this.maxN = value;
                updateChoix(oldChoix, true);
                updateChoixYY(ec, true);

                this.RaisePropertyChanged("MaxN");
            }
        }
        #endregion

        /// <summary>
        /// ChoixAxeX is 0 for a linear scale and 1 for 1/T. The value is also saved
        /// for the temperature page. The curve is recomputed only when the scale really changes.
        /// </summary>
        protected override void updateChoixX(int oldChoixX, bool force)
        {

            Simulation.TRAITEMENT traitementXC = traitementX;
            // ChoixAxeX values other than 0 and 1 leave traitementX as it was. Example: going from
            // 0 to 1 turns AUCUN into INVERSE, which differs from the saved copy, so the Y curve
            // is recomputed; choosing 1 again does nothing. The second curve is not recomputed
            // here.
            switch (ChoixAxeX)
            {
                case 0:
                    traitementX = Simulation.TRAITEMENT.AUCUN;
                    oldChoixAxeXT = 0;
                    break;
                case 1:
                    traitementX = Simulation.TRAITEMENT.INVERSE;
                    oldChoixAxeXT = 1;
                    break;
            }
            if (traitementX != traitementXC) updateChoix(oldChoix, true);


        }

        protected override void updateChoix(int oldch, bool force)
        {

            // Turns ChoixAxe into the quantities, range and transform of the Y sweep and runs it.
            // It returns at once while bloc is set, with no model, for a reaction with no species,
            // or when the choice is unchanged and force is false.
            if (bloc) return;
            if (Equilibre == null && Equilibres == null) return;
            if (Equilibre != null && Equilibre.Reaction.Count() == 0) return;
            if (oldch == ChoixAxe && !force) return;

            // These defaults stay for any code not listed below, and for the extent studies when
            // no single reaction is loaded; minX and maxX then keep their previous values.
            grandeurX = Simulation.GRANDEUR.KSI;
            grandeurY = Simulation.GRANDEUR.G;
            traitementY = Simulation.TRAITEMENT.AUCUN;
            // Editing rights go back to what the model allows, then a sweep of T, P or V locks its
            // own box. These writes go to the fields, so no change notice is raised here.
            canModifTemperature = origineCanModifTemperature;
            canModifPression = origineCanModifPression;
            canModifVolume = origineCanModifVolume;
            UseFonction = false;

            switch (ChoixAxe)
            {
                case -1:
                    grandeurY = Simulation.GRANDEUR.RIEN;
                    break;
                case (int)choixEtude.GdeKsi:
                    if (Equilibre != null)
                    {
                        grandeurX = Simulation.GRANDEUR.KSI;
                        grandeurY = Simulation.GRANDEUR.G;
                        minX = Equilibre.Reaction.KsiMin;
                        maxX = Equilibre.Reaction.KsiMax;
                        oldChoixYKsi = ChoixAxe;
                    }
                    break;
                case (int)choixEtude.DrGdeKsi:
                    if (Equilibre != null)
                    {
                        grandeurX = Simulation.GRANDEUR.KSI;
                        grandeurY = Simulation.GRANDEUR.DELTARG;
                        minX = Equilibre.Reaction.KsiMin;
                        maxX = Equilibre.Reaction.KsiMax;
                        oldChoixYKsi = ChoixAxe;
                    }
                    break;
                case (int)choixEtude.AdeKsi:
                    if (Equilibre != null)
                    {
                        grandeurX = Simulation.GRANDEUR.KSI;
                        grandeurY = Simulation.GRANDEUR.AFFINITE;
                        minX = Equilibre.Reaction.KsiMin;
                        maxX = Equilibre.Reaction.KsiMax;
                        oldChoixYKsi = ChoixAxe;
                    }
                    break;

                case (int)choixEtude.KsideT:

                    grandeurX = Simulation.GRANDEUR.TEMPERATUREK;
                    grandeurY = Simulation.GRANDEUR.KSI;
                    minX = MinT;
                    maxX = MaxT;
                    oldChoixYT = ChoixAxe;
                    canModifTemperature = false;
                    break;

                case (int)choixEtude.KdeT:
                    grandeurX = Simulation.GRANDEUR.TEMPERATUREK;
                    grandeurY = Simulation.GRANDEUR.K;
                    minX = MinT;
                    maxX = MaxT;
                    oldChoixYT = ChoixAxe;
                    canModifTemperature = false;
                    break;
                // Example: LnKdeT (12) sweeps T from MinT to MaxT, 300 to 500 K by default, and
                // plots K with the LN transform; with ChoixAxeX = 1, traitementX turns the X axis
                // into 1/T.
                case (int)choixEtude.LnKdeT:
                    grandeurX = Simulation.GRANDEUR.TEMPERATUREK;
                    grandeurY = Simulation.GRANDEUR.K;
                    traitementY = Simulation.TRAITEMENT.LN;
                    minX = MinT;
                    maxX = MaxT;
                    oldChoixYT = ChoixAxe;
                    canModifTemperature = false;
                    break;
                // Function studies set only UseFonction; their sweep is chosen later by
                // ExecuteValiderFonction from ChoixAxe.
                case (int)choixEtude.FndeT:
                    UseFonction = true;
                    oldChoixYT = ChoixAxe;
                    canModifTemperature = false;
                    break;
                case (int)choixEtude.NdeT:
                    grandeurX = Simulation.GRANDEUR.TEMPERATUREK;
                    grandeurY = Simulation.GRANDEUR.N;
                    minX = MinT;
                    maxX = MaxT;
                    oldChoixYT = ChoixAxe;
                    canModifTemperature = false;
                    break;

                case (int)choixEtude.KsideP:
                    grandeurX = Simulation.GRANDEUR.PRESSION;
                    grandeurY = Simulation.GRANDEUR.KSI;
                    minX = MinP;
                    maxX = MaxP;
                    oldChoixYP = ChoixAxe;
                    canModifPression = false;
                    break;
                case (int)choixEtude.NdeP:
                    grandeurX = Simulation.GRANDEUR.PRESSION;
                    grandeurY = Simulation.GRANDEUR.N;
                    minX = MinP;
                    maxX = MaxP;
                    oldChoixYP = ChoixAxe;
                    canModifPression = false;
                    break;
                case (int)choixEtude.FndeP:
                    UseFonction = true;
                    oldChoixYP = ChoixAxe;
                    canModifPression = false;
                    break;

                case (int)choixEtude.KsideV:
                    grandeurX = Simulation.GRANDEUR.V;
                    grandeurY = Simulation.GRANDEUR.KSI;
                    minX = MinV;
                    maxX = MaxV;
                    oldChoixYV = ChoixAxe;
                    canModifVolume = false;
                    break;
                case (int)choixEtude.PdeV:
                    grandeurX = Simulation.GRANDEUR.V;
                    grandeurY = Simulation.GRANDEUR.PRESSION;
                    minX = MinV;
                    maxX = MaxV;
                    oldChoixYV = ChoixAxe;
                    canModifVolume = false;
                    break;
                case (int)choixEtude.NdeV:
                    grandeurX = Simulation.GRANDEUR.V;
                    grandeurY = Simulation.GRANDEUR.N;
                    minX = MinV;
                    maxX = MaxV;
                    oldChoixYV = ChoixAxe;
                    canModifVolume = false;
                    break;
                case (int)choixEtude.FndeV:
                    UseFonction = true;
                    oldChoixYV = ChoixAxe;
                    canModifVolume = false;
                    break;

                // The amount studies leave every box editable. The swept amount belongs to
                // SelectedItemChoixEspece, which executeAction passes to Simuler.
                case (int)choixEtude.KsideN:
                    grandeurX = Simulation.GRANDEUR.N;
                    grandeurY = Simulation.GRANDEUR.KSI;
                    minX = MinN;
                    maxX = MaxN;
                    oldChoixYN = ChoixAxe;
                    break;
                case (int)choixEtude.PdeN:
                    grandeurX = Simulation.GRANDEUR.N;
                    grandeurY = Simulation.GRANDEUR.PRESSION;
                    minX = MinN;
                    maxX = MaxN;
                    oldChoixYN = ChoixAxe;
                    break;
                case (int)choixEtude.FndeN:
                    UseFonction = true;
                    oldChoixYN = ChoixAxe;
                    break;
                case (int)choixEtude.NdeN:
                    grandeurX = Simulation.GRANDEUR.N;
                    grandeurY = Simulation.GRANDEUR.N;
                    minX = MinN;
                    maxX = MaxN;
                    oldChoixYN = ChoixAxe;
                    break;


                case (int)choixEtude.NdeEspece:
                    grandeurX = Simulation.GRANDEUR.ESPECE;
                    grandeurY = Simulation.GRANDEUR.N;
                    oldChoixYEspece = ChoixAxe;
                    minX = 0;
                    // X runs over species indices from 0 to the count. Example: a reaction of
                    // three species gives maxX = 3.
                    maxX = FlagEquilibre == FLAG_EQUILIBRE.UNIQUE ? Equilibre.Reaction.Count() : Equilibres.NbEspeces;

                    break;
                case (int)choixEtude.FracdeEspece:
                    grandeurX = Simulation.GRANDEUR.ESPECE;
                    grandeurY = Simulation.GRANDEUR.FRACTIONMOLAIRE;
                    oldChoixYEspece = ChoixAxe;
                    minX = 0;
                    // For mole fractions of one reaction, a nonzero inert amount adds a slot:
                    // three species plus inert gas give maxX = 4.
                    maxX = FlagEquilibre == FLAG_EQUILIBRE.UNIQUE ? Equilibre.Reaction.Count() + (NInerte == 0 ? 0 : 1) : (Equilibres.NbEspeces);

                    break;
                case (int)choixEtude.FndeEspece:
                    UseFonction = true;
                    break;
            }


            // oldChoix records the study just handled; the Temperature, amount and range setters
            // pass it back with force = true.
            oldChoix = ChoixAxe;
            if (grandeurY == Simulation.GRANDEUR.RIEN)
            {
                // Code -1 clears the Y results and redraws the graph from what remains, together
                // with the memory.
                SimulationGraphe.Resultats.Effacer(FLAG_AXE.Y);

                Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, false);

            }
            else if (UseFonction)
            {
                // A function that has not yet been validated is left waiting for
                // ExecuteValiderFonction, so choosing a function study computes nothing by itself.
                if (fonctionValide)
                    ExecuteValiderFonction();
            }
            else executeAction();

        }

        protected override void updateChoixYY(int oldchYY, bool force)
        {
            // Same early exits as updateChoix. The YY axis is traced by default; only Rien and
            // Echo change how the graph treats it, and both leave grandeurYY at RIEN.
            if (bloc) return;
            if (Equilibre == null && Equilibres == null) return;
            if (Equilibre != null && Equilibre.Reaction.Count() == 0) return;
            if (oldchYY == ChoixAxeYY && !force) return;

            traitementYY = Simulation.TRAITEMENT.AUCUN;

            UseFonctionYY = false;
            grandeurYY = Simulation.GRANDEUR.RIEN;
            Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.TRACE;

            switch (ChoixAxeYY)
            {
                case (int)choixEtudeYY.Rien:
                    Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.NONTRACE;
                    break;

                case (int)choixEtudeYY.Echo:
                    Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.ECHO;
                    break;

                case (int)choixEtudeYY.Ksi:
                    // ξ, G, ΔrG and affinity are available only for a single reaction; with
                    // several equilibria those choices stay at RIEN.
                    if (Equilibre != null)
                    {
                        grandeurYY = Simulation.GRANDEUR.KSI;
                    }
                    break;
                case (int)choixEtudeYY.G:
                    if (Equilibre != null)
                    {
                        grandeurYY = Simulation.GRANDEUR.G;
                    }
                    break;
                case (int)choixEtudeYY.DrG:
                    if (Equilibre != null)
                    {
                        grandeurYY = Simulation.GRANDEUR.DELTARG;
                    }
                    break;
                case (int)choixEtudeYY.A:
                    if (Equilibre != null)
                    {
                        grandeurYY = Simulation.GRANDEUR.AFFINITE;
                    }
                    break;

                case (int)choixEtudeYY.N:
                    grandeurYY = Simulation.GRANDEUR.N;
                    break;
                case (int)choixEtudeYY.P:
                    grandeurYY = Simulation.GRANDEUR.PRESSION;
                    break;
                case (int)choixEtudeYY.Fn:
                    UseFonctionYY = true;
                    break;
            }
            // ec is the YY counterpart of oldChoix, passed back by the value setters to recompute
            // the second curve.
            ec = ChoixAxeYY;

            // Every choice except a function runs executeActionYY, including Rien and Echo with
            // grandeurYY at RIEN. A function runs only once it has been validated.
            if (grandeurYY != Simulation.GRANDEUR.RIEN)
            {
                executeActionYY();
            }
            else if (UseFonctionYY)
            {
                if (fonctionValideYY)
                    ExecuteValiderFonctionYY();
            }
            else
            {
                executeActionYY();
            }
        }


        protected void executeAction()
        {
            // With AutoCalcul off the sweep is only queued. waitForAction replaces any queued
            // function validation, and forceReset accumulates, so a reset requested while the Y
            // dialog was open survives until the run.
            if (!AutoCalcul)
            {
                waitForValiderFonction = false;
                waitForAction = true;
                forceReset = forceReset || IsDlogYOpen;
            }
            else
            {
                switch (FlagEquilibre)
                {
                    case FLAG_EQUILIBRE.UNIQUE:
                        // Inside this branch AutoCalcul is true, so the reset argument amounts to
                        // forceReset || IsDlogYOpen. forceReset is cleared once used, before
                        // Simuler(true) is called.
                        Equilibre.Simuler(forceReset || (AutoCalcul && IsDlogYOpen), grandeurX, SelectedItemChoixEspece, traitementX, minX, maxX, grandeurY, traitementY, FLAG_AXE.Y);
                        break;
                    case FLAG_EQUILIBRE.MULTIPLE:
                        Equilibres.Simuler(forceReset || (AutoCalcul && IsDlogYOpen), grandeurX, SelectedItemChoixEspece, traitementX, minX, maxX, grandeurY, traitementY, FLAG_AXE.Y);
                        break;
                }

                forceReset = false;

                Simuler(true);
            }
        }

        protected void executeActionYY()
        {
            // Same queue-or-run pattern for the second curve, but the YY sweep always passes false
            // as the reset argument.
            if (!AutoCalcul)
            {
                waitForValiderFonctionYY = false;
                waitForActionYY = true;

            }
            else
            {
                switch (FlagEquilibre)
                {
                    case FLAG_EQUILIBRE.UNIQUE:
                        Equilibre.Simuler(false, grandeurX, SelectedItemChoixEspece, traitementX, minX, maxX, grandeurYY, traitementYY, FLAG_AXE.YY);
                        break;
                    case FLAG_EQUILIBRE.MULTIPLE:
                        Equilibres.Simuler(false, grandeurX, SelectedItemChoixEspece, traitementX, minX, maxX, grandeurYY, traitementYY, FLAG_AXE.YY);
                        break;
                }

                Simuler(true);
            }
        }


        #region ValiderFonction

        /// <summary>
        /// This follows the same deferral rule as executeAction. In immediate mode the sweep is
        /// chosen by ChoixAxe. Only a temperature sweep uses the T or 1/T X axis. An amount sweep
        /// targets the selected species. FndeEspece falls to default and computes nothing, but is
        /// still marked as validated.
        /// </summary>
        protected override void ExecuteValiderFonction()
        {
            if (!AutoCalcul)
            {
                waitForValiderFonction = true;
                waitForAction = false;
                forceReset = forceReset || IsDlogYOpen;

            }
            else
            {

                // Example: ChoixAxe = FndeP (22) evaluates Fonction while sweeping P from MinP to
                // MaxP with no X transform.
                switch (ChoixAxe)
                {
                    case (int)choixEtude.FndeT:
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.TEMPERATUREK, "", traitementX, MinT, MaxT, Fonction);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.TEMPERATUREK, "", traitementX, MinT, MaxT, Fonction);
                                break;
                        }

                        break;
                    case (int)choixEtude.FndeP:
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.PRESSION, "", Simulation.TRAITEMENT.AUCUN, MinP, MaxP, Fonction);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.PRESSION, "", Simulation.TRAITEMENT.AUCUN, MinP, MaxP, Fonction);
                                break;
                        }
                        break;
                    case (int)choixEtude.FndeV:
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.V, "", Simulation.TRAITEMENT.AUCUN, MinV, MaxV, Fonction);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.V, "", Simulation.TRAITEMENT.AUCUN, MinV, MaxV, Fonction);
                                break;
                        }
                        break;
                    case (int)choixEtude.FndeN:
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.N, SelectedItemChoixEspece, Simulation.TRAITEMENT.AUCUN, MinN, MaxN, Fonction);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(forceReset || (AutoCalcul && IsDlogYOpen), FLAG_AXE.Y, Simulation.GRANDEUR.N, SelectedItemChoixEspece, Simulation.TRAITEMENT.AUCUN, MinN, MaxN, Fonction);
                                break;
                        }
                        break;
                    default:
                        break;
                }
                forceReset = false;

                // Only after this does updateChoix replay the function automatically when a value
                // changes.
                fonctionValide = true;

                Simuler(true);
            }
        }

        protected override void ExecuteValiderFonctionYY()
        {
            // Queues the YY function with the same rule as the Y one. In immediate mode the sweep
            // is picked from the visible page rather than ChoixAxe, testing T, then P, V and N.
            if (!AutoCalcul)
            {
                waitForValiderFonctionYY = true;
                waitForActionYY = false;

            }
            else
            {
                // On the extent, species or function pages nothing is computed, yet
                // fonctionValideYY still becomes true and Simuler(true) runs.
                if (!ShowPageKsi)
                {
                    if (ShowPageT)
                    {
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.TEMPERATUREK, "", traitementX, MinT, MaxT, FonctionYY);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.TEMPERATUREK, "", traitementX, MinT, MaxT, FonctionYY);
                                break;
                        }
                    }
                    else if (ShowPageP)
                    {
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.PRESSION, "", Simulation.TRAITEMENT.AUCUN, MinP, MaxP, FonctionYY);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.PRESSION, "", Simulation.TRAITEMENT.AUCUN, MinP, MaxP, FonctionYY);
                                break;
                        }

                    }
                    else if (ShowPageV)
                    {
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.V, "", Simulation.TRAITEMENT.AUCUN, MinV, MaxV, FonctionYY);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.V, "", Simulation.TRAITEMENT.AUCUN, MinV, MaxV, FonctionYY);
                                break;
                        }
                    }
                    else if (ShowPageN)
                    {
                        switch (FlagEquilibre)
                        {
                            case FLAG_EQUILIBRE.UNIQUE:
                                Equilibre.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.N, SelectedItemChoixEspece, Simulation.TRAITEMENT.AUCUN, MinN, MaxN, FonctionYY);
                                break;
                            case FLAG_EQUILIBRE.MULTIPLE:
                                Equilibres.SimulerFonction(false, FLAG_AXE.YY, Simulation.GRANDEUR.N, SelectedItemChoixEspece, Simulation.TRAITEMENT.AUCUN, MinN, MaxN, FonctionYY);
                                break;
                        }
                    }
                }

                fonctionValideYY = true;

                Simuler(true);
            }
        }
        #endregion

        protected override void deblocAutoCalcul()
        {
            // Runs the work queued while AutoCalcul was off, once per axis; a queued function
            // validation takes precedence over a queued sweep. It must run with AutoCalcul true,
            // as ExecuteCalculPonctuel arranges; otherwise each call would only queue the work
            // again.
            if (waitForValiderFonction)
            {
                ExecuteValiderFonction();
            }
            else if (waitForAction)
            {
                executeAction();
            }
            if (waitForValiderFonctionYY)
            {
                ExecuteValiderFonctionYY();
            }
            else if (waitForActionYY)
            {
                executeActionYY();
            }
            // All four flags are cleared after the runs, so a second call does nothing until
            // updateChoix or updateChoixYY queues work again.
            waitForAction = false;
            waitForValiderFonction = false;
            waitForActionYY = false;
            waitForValiderFonctionYY = false;
        }

        #endregion
    }
}

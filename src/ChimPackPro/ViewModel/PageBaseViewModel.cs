/*
 * Base view model shared by the application's pages: it holds the exercise text shown beside a
 * page (statement, answer, info), the page's graph and molecule simulations, and the commands that
 * the menus and toolbars bind on every page. Most commands run virtual methods that are empty or
 * throw here, and a page offers a feature by overriding them. The constructor works out the
 * save-file extension from the concrete page type and loads the page's library lists from the
 * database table it is given. It also registers for dialog messages and handles exercise-name
 * updates. Helpers send help, status and file-dialog requests through the MVVM Light messenger.
 * PrepareContextMenu builds the molecule, page and classification context-menu entries from the
 * possedeGraphe and possedeMol flags and from the page's runtime type.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Data.SQLite;
using System.Collections.Specialized;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using TelbeTra;
using Composants;
using Simulation;
using ChimPackPro.DataBase;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// Concrete pages pass their database table name to the constructor and set possedeGraphe,
    /// possedeMol and the simulations themselves. They turn features on by overriding the Execute
    /// methods, Save and Load.
    /// </summary>
    public class PageBaseViewModel : ViewModelBase
    {
        protected object selectedItem;
        protected bool blocSelectedItem;
        protected int selectedIndex;
        protected object selectedValue;

        // Commands
        private RelayCommand showDlogExerciceCreateImpl;
        private RelayCommand showDlogExerciceOpenImpl;
        private RelayCommand menuCommandImpl;
        private RelayCommand miseAuPointImpl;
        private RelayCommand showResultatsImpl;
        private RelayCommand showDlogInfoImpl;
        private RelayCommand showEditeurImpl;
        private RelayCommand ajouterBibliothequeImpl;
        private RelayCommand ajouterFichierImpl;
        private RelayCommand ouvrirFichierImpl;
        private RelayCommand ajouterExerciceBibliothequeImpl;
        private RelayCommand ajouterExerciceFichierImpl;
        private RelayCommand ouvrirExerciceFichierImpl;
        private RelayCommand showDlogAutomateImpl;
        private RelayCommand showDlogActiviteImpl;

        protected int nbJob;
        protected bool grapheNB;
        
        private bool flagExercice;
        private bool deblocExercice;
        private string enonce;
        private string reponse;
        private string info;
        private bool afficheSolution;
        private bool canAfficheSolution;
        private bool afficheInfo;
        private double solutionWidth;
        private RelayCommand showSolutionExerciceImpl;

        protected bool bloc;

        /// <summary>
        /// The graph simulation is the main one: the two exercise-adding commands, Simuler,
        /// UpdateSimulation and UpdateBibliotheque all read it, and the first three only work once
        /// a page has set it.
        /// </summary>
        private ExerciceSimulation simulationGraphe;
        private ExerciceSimulation simulationMol;
        
        /// <summary>
        /// Both start false in the constructor. PrepareContextMenu reads them to decide which
        /// context-menu sections to add, so a page must set them before its menu is built.
        /// </summary>
        protected bool possedeGraphe;
        protected bool possedeMol;

        private bool canAfficheSpectreUV;
        private bool canAfficheSpectreIR;
        private bool canAfficheSpectreRMNExp;
        private bool canAfficheSpectreRMNSim;

        /// <summary>
        /// True from construction until the first OnLoaded call. It never becomes true again, so
        /// pages can use it to tell the first display apart from later ones.
        /// </summary>
        protected bool firstLoaded;

        protected bool forceReset;

        protected bool waitForValiderFonction;
        protected bool waitForAction;

        protected bool waitForValiderFonctionYY;
        protected bool waitForActionYY;

        protected bool autoCalcul;

        /// <summary>
        /// Holds the library lists for the "Collection", "Personnel" and "Elève" folders, plus the
        /// exercise lists filled by UpdateBibliothequeExercice. The constructor and both
        /// UpdateBibliotheque methods reload these lists from the database.
        /// </summary>
        public ListeHelper ListeHelper
        {
            get;
            set;
        }

        /// <summary>
        /// Only "Personnel" and "Elève" are listed here. UpdateBibliotheque also accepts
        /// "Collection", which is not offered in this collection.
        /// </summary>
        public StringCollection ListeDossiers
        {
            get;
            set;
        }

        /// <summary>
        /// Table name passed to every ChimPackDB list query. When it is null or empty, the
        /// constructor loads no lists.
        /// </summary>
        public string DBTable
        {
            get;
            set;
        }
        
        public string Titre
        {
            get;
            set;
        }

        public string Dossier
        {
            get;
            set;
        }
        
        /// <summary>
        /// Set once in the constructor from the page's runtime type; subclasses may change it
        /// through the protected setter.
        /// </summary>
        public string FileExtension
        {
            get;
            protected set;
        }

        /// <summary>
        /// Builds a file-dialog filter of the form "description|pattern". For example,
        /// FileExtension ".cpd" gives "Format ChimPack (.cpd)|*.cpd".
        /// </summary>
        public string FileFilter
        {
            get { return "Format ChimPack (" + FileExtension + ")|*" + FileExtension; }
        }

        public ListeHelper ListeExerciceHelper
        {
            get;
            set;
        }

        /// <summary>
        /// False until OnLoaded runs and false again after OnUnLoaded. It is exposed through
        /// ModuleActif, which notifies bindings.
        /// </summary>
        private bool moduleActif;

        /// <summary>
        /// The `this is` tests work inside the base constructor because the object's runtime type
        /// is already the concrete page. Subclass constructors run only after this body.
        /// </summary>
        public PageBaseViewModel(string table)
        {
            ListeHelper = new ListeHelper();

            selectedItem = null;
            blocSelectedItem = false;
            flagExercice = false;
            deblocExercice = true;
            enonce = "";
            reponse = "";
            info = "";
            
            // Exercise creation uses the virtual CanCreateExercice as its condition, which is
            // always true here, so a page disables it by overriding that method.
            showDlogExerciceCreateImpl = new RelayCommand(ExecuteShowDlogExerciceCreate, CanCreateExercice);
            showDlogExerciceOpenImpl = new RelayCommand(ExecuteShowDlogExerciceOpen);
            menuCommandImpl = new RelayCommand(ExecuteMenuCommand);
            miseAuPointImpl = new RelayCommand(ExecuteMiseAuPoint);
            showResultatsImpl = new RelayCommand(ExecuteShowResultats);
            showDlogInfoImpl = new RelayCommand(ExecuteShowDlogInfo);
            showEditeurImpl = new RelayCommand(ExecuteShowEditeur);
            // The application menu binds these on every page: a page offers them by overriding
            // the method that does the work (Load for both openings), elsewhere they stay unavailable.
            ajouterBibliothequeImpl = new RelayCommand(ExecuteAjouterBibliotheque, () => redefinie("ExecuteAjouterBibliotheque"));
            ajouterFichierImpl = new RelayCommand(ExecuteAjouterFichier, () => redefinie("ExecuteAjouterFichier"));
            ouvrirFichierImpl = new RelayCommand(ExecuteOuvrirFichier, () => redefinie("Load", typeof(string)));
            // Both commands that add an exercise stay disabled while SimulationGraphe is null; the
            // command manager re-queries the condition once a page sets its simulation.
            ajouterExerciceBibliothequeImpl = new RelayCommand(ExecuteAjouterExerciceBibliotheque, () => { return SimulationGraphe != null; });
            ajouterExerciceFichierImpl = new RelayCommand(ExecuteAjouterExerciceFichier, () => { return SimulationGraphe != null; });
            ouvrirExerciceFichierImpl = new RelayCommand(ExecuteOuvrirExerciceFichier, () => redefinie("Load", typeof(string)));
            showDlogAutomateImpl = new RelayCommand(ExecuteShowDlogAutomate);
            showDlogActiviteImpl = new RelayCommand(ExecuteShowDlogActivite);

            grapheNB = false;

            // traiteMessage is virtual, so this lambda reaches the page's override. Every
            // GenericMessage<DlogMessage> sent on the default messenger is delivered to every
            // constructed page.
            Messenger.Default.Register<GenericMessage<DlogMessage>>(this, (parametre) => traiteMessage(parametre));

            ListeDossiers = new StringCollection { "Personnel", "Elève" };
            
            // The first matching test wins, so a type that derives from two listed page types
            // takes the earlier extension. Types that match none keep ".cps". Several pages share
            // an extension: PageCinetiqueViewModel and PageCristalViewModel both get ".cpc";
            // PageReacteurViewModel, PageUVViewModel, PageIRViewModel and PageRMNViewModel all get
            // ".cpt".
            string ext = ".cps";
            if (this is PageDosageViewModel)            { ext = ".cpd"; }
            else if (this is PageRepartitionViewModel)  { ext = ".cpr"; }
            else if (this is PageEpHViewModel)          { ext = ".cpeq"; }
            else if (this is PageCinRedoxViewModel)     { ext = ".cpi"; }
            else if (this is PageCinetiqueViewModel)    { ext = ".cpc"; }
            else if (this is PageReacteurViewModel)     { ext = ".cpt"; }
            else if (this is PageMecanismeViewModel)    { ext = ".cpm"; }
            else if (this is PageEquilibreViewModel)    { ext = ".cpq"; }
            else if (this is PageBinaireViewModel)      { ext = ".cpb"; }
            else if (this is PageEllinghamViewModel)    { ext = ".cpl"; }
            else if (this is PageCristalViewModel)      { ext = ".cpc"; }
            else if (this is PageUVViewModel || this is PageIRViewModel || this is PageRMNViewModel) { ext = ".cpt"; }
            else if (this is PageOFViewModel)           { ext = ".cpo";  }
            FileExtension = ext;

            DBTable = table;

            // Crystal and IR pages skip this initial load even with a table name, so their lists
            // stay as the new ListeHelper left them until UpdateBibliotheque fills them.
            if (!string.IsNullOrEmpty(DBTable))
            {
                if (!(this is PageCristalViewModel || this is PageIRViewModel))
                {
                    ListeHelper.ListeCollection = ChimPackDB.GetListeCollection(DBTable);
                    ListeHelper.ListePersonnel = ChimPackDB.GetListePersonnel(DBTable);
                    ListeHelper.ListeEleve = ChimPackDB.GetListeEleve(DBTable);
                }
            }

            // The solution button follows the password and mode settings through
            // CanDeblocExercice. traiteMessage raises a change for that property after an
            // exercise-name message.
            showSolutionExerciceImpl = new RelayCommand(ExecuteShowSolutionExercice,
                () => { return CanDeblocExercice; });
            
            possedeGraphe = false;
            possedeMol = false;

            firstLoaded = true;

            moduleActif = false;

            // Automatic calculation starts on, so AfficheBtnCalculPonctuel reads false until
            // AutoCalcul is set to false.
            autoCalcul = true;
            
            waitForValiderFonction = false;
            waitForAction = false;
        }

        /// <summary>
        /// Tells whether the runtime page overrides a method of this base class. The parameter
        /// types select one overload exactly, and no types selects the parameterless method.
        /// </summary>
        private bool redefinie(string methode, params Type[] parametres)
        {
            // On a derived type, reflection returns the most-derived override, and its
            // DeclaringType is the class that overrides the method. Any class between the page and
            // this base counts as an override. For example, redefinie("Load", typeof(string)) is
            // true on a page declaring Load(string) and false on one that inherits the throwing
            // base version.
            return GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parametres, null).DeclaringType != typeof(PageBaseViewModel);
        }

        // Event occuring when the page is unloaded
        public virtual void OnUnLoaded()
        {
            // Only clears ModuleActif; pages that override this should call the base method to
            // keep the flag correct.
            ModuleActif = false;
        }

        // The view is Loaded
        public virtual void OnLoaded()
        {
            // Order matters for overrides: a page that calls the base method first sees
            // firstLoaded already false. To test for the first load, it must read the flag before
            // calling the base method.
            firstLoaded = false;

            ModuleActif = true;
        }

        // The Simulation
        public ExerciceSimulation SimulationGraphe
        {
            get { return simulationGraphe; }
            // The setter raises no PropertyChanged. Pages call UpdateSimulation after assigning a
            // simulation to copy its title, folder and exercise texts into bound properties.
            set { simulationGraphe = value; }
        }

        // The Simulation
        public ExerciceSimulation SimulationMol
        {
            get { return simulationMol; }
            set { simulationMol = value; }
        }

        // Communication method
        protected virtual void traiteMessage(GenericMessage<DlogMessage> parametre)
        {
            // Only DlogMessage.NomExercice is handled here: it runs the parameterless
            // UpdateBibliotheque hook and re-evaluates the solution-unlock condition. Other
            // message kinds are ignored unless a page overrides this method.
            switch (parametre.Content)
            {
                case DlogMessage.NomExercice:
                    UpdateBibliotheque();
                    RaisePropertyChanged("CanDeblocExercice");
                    break;
            }
        }

        public virtual Tuple<bool,string> Simuler(bool andUpdateDefaut)
        {
            // The base method ignores andUpdateDefaut and needs SimulationGraphe to be set;
            // calling it while the simulation is null throws a NullReferenceException.
            return SimulationGraphe.Simuler();
        }

        // Update the simulation
        public virtual void UpdateSimulation()
        {
            // Récupère les données de la simulation
            if (SimulationGraphe == null)
            {
                return;
            }

            // Empty or null values fall back to defaults. A simulation with no title and folder
            // shows as "Simulation" in the "Personnel" folder.
            Titre = string.IsNullOrEmpty(SimulationGraphe.Titre) ? "Simulation" : SimulationGraphe.Titre;
            Dossier = string.IsNullOrEmpty(SimulationGraphe.Dossier) ? "Personnel" : SimulationGraphe.Dossier;
            
            // Setting Enonce also recomputes FlagExercice, hides the solution and sizes the
            // solution panel. Setting Reponse decides whether the solution can be shown, and Info
            // drives AfficheInfo.
            Enonce = SimulationGraphe.EnonceExercice;
            Reponse = SimulationGraphe.ReponseExercice;
            Info = SimulationGraphe.InfoExercice;
        }

        /// <summary>
        /// Parameterless hook run when an exercise-name message arrives; it does nothing here. It
        /// is distinct from the two-argument overload that renames the simulations and reloads a
        /// folder list.
        /// </summary>
        public virtual void UpdateBibliotheque()
        {
        }
        
        /// <summary>
        /// Turning automatic calculation on calls deblocAutoCalcul so that a page can catch up on
        /// pending work; turning it off calls nothing. Either way, the setter then notifies the
        /// manual-calculation button.
        /// </summary>
        public bool AutoCalcul
        {
            get { return autoCalcul; }
            set 
            { 
                autoCalcul = value;
                if (autoCalcul)
                {
                    deblocAutoCalcul();
                }
                // The assigned value is not stored: AfficheBtnCalculPonctuel derives from
                // autoCalcul, and its setter only raises the change notification.
                AfficheBtnCalculPonctuel = !value;
                RaisePropertyChanged("AutoCalcul");
            }
        }

        public bool AfficheBtnCalculPonctuel
        {
            // Always the inverse of autoCalcul. Assigning any value just makes bindings read the
            // getter again.
            get { return !autoCalcul; }
            set
            {
                RaisePropertyChanged("AfficheBtnCalculPonctuel");
            }
        }

        /// <summary>
        /// Empty here; runs only when AutoCalcul changes to true, including when it was already
        /// true.
        /// </summary>
        protected virtual void deblocAutoCalcul()
        {
            
        }

        /// <summary>
        /// Notifies on every assignment, even when the value does not change.
        /// </summary>
        public bool ModuleActif
        {
            get { return moduleActif; }
            set
            {
                moduleActif = value;
                RaisePropertyChanged("ModuleActif");
            }
        }

        /// <summary>
        /// Reads the application settings on every call and has no backing field. Bindings and the
        /// solution command only see a settings change after something raises "CanDeblocExercice"
        /// or the command manager re-queries.
        /// </summary>
        public bool CanDeblocExercice
        {
            // The solution can be unlocked when no password is used, when the mode is PROF,
            // or when solution locking is off. Any one of these three conditions is enough.
            get { return !Properties.Settings.Default.UseMotPasse || Properties.Settings.Default.Mode == MODE.PROF || !Properties.Settings.Default.BlocSolution; }
        }
        
        #region Propriétés
        
        /// <summary>
        /// Like the other simple properties in this region, the setter raises PropertyChanged even
        /// when the new value equals the old one.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }


        public object SelectedValue
        {
            get { return selectedValue; }
            set
            {
                selectedValue = value;
                RaisePropertyChanged("SelectedValue");
            }
        }


        /// <summary>
        /// Set by Enonce: true exactly when the statement is non-empty.
        /// </summary>
        public bool FlagExercice
        {
            get { return flagExercice; }
            set
            {
                flagExercice = value;
                RaisePropertyChanged("FlagExercice");
            }
        }

        /// <summary>
        /// Every assignment, even of the same text, hides the solution again.
        /// </summary>
        public string Enonce
        {
            get { return enonce; }
            set 
            { 
                enonce = value;
                // For example, a non-empty statement gives FlagExercice true and SolutionWidth
                // 220; null or "" gives false and 0, which collapses the solution column.
                FlagExercice = !string.IsNullOrEmpty(value);
                AfficheSolution = false;
                SolutionWidth = FlagExercice ? 220 : 0;
                RaisePropertyChanged("Enonce");
            }
        }

        /// <summary>
        /// Also notifies AfficheInfo, whose getter derives from this field.
        /// </summary>
        public string Info
        {
            get { return info;}
            set
            {
                info = value;
                RaisePropertyChanged("Info");
                RaisePropertyChanged("AfficheInfo");
             }
        }


        /// <summary>
        /// A non-empty answer enables CanAfficheSolution. This flag is separate from
        /// CanDeblocExercice, which gates the command.
        /// </summary>
        public string Reponse
        {
            get { return reponse; }
            set
            {
                reponse = value;
                CanAfficheSolution = !string.IsNullOrEmpty(value);
                RaisePropertyChanged("Reponse");
            }
        }
       

        /// <summary>
        /// True when info is non-empty; the setter ignores its value and only raises the
        /// notification.
        /// </summary>
        public bool AfficheInfo
        {
            get { return !string.IsNullOrEmpty(info); }
            set
            {
                RaisePropertyChanged("AfficheInfo");
            }
        }

        /// <summary>
        /// Set to true by ExecuteShowSolutionExercice and back to false whenever Enonce is
        /// assigned.
        /// </summary>
        public bool AfficheSolution
        {
            get { return afficheSolution; }
            set
            {
                afficheSolution = value;
                RaisePropertyChanged("AfficheSolution");
            }
        }

        public bool CanAfficheSolution
        {
            get { return canAfficheSolution; }
            set
            {
                canAfficheSolution = value;
                RaisePropertyChanged("CanAfficheSolution");
            }
        }

        /// <summary>
        /// Only Enonce sets this, with 220 or 0.
        /// </summary>
        public double SolutionWidth
        {
            get { return solutionWidth; }
            set
            {
                solutionWidth = value;
                RaisePropertyChanged("SolutionWidth");
            }
        }

        /// <summary>
        /// Protected, so only pages change it, yet the change notification lets the view bind to
        /// it.
        /// </summary>
        protected bool GrapheNB
        {
            get { return grapheNB; }
            set
            {
                grapheNB = value;
                RaisePropertyChanged("GrapheNB");
            }
        }
        
        /// <summary>
        /// Empty hook for pages that draw a graph.
        /// </summary>
        protected virtual void resetGraphe()
        {

        }
        
        // Affiche ou non le spectre UV visible 
        public bool CanAfficheSpectreUV
        {
            get
            {
                return canAfficheSpectreUV;
            }

            // The four spectrum flags start false and are set by pages. PrepareContextMenu reads
            // the UV, IR and experimental RMN flags to offer the matching transfer entries.
            set
            {
                canAfficheSpectreUV = value;
                RaisePropertyChanged("CanAfficheSpectreUV");
            }
        }

        // Affiche ou non le spectre IR
        public bool CanAfficheSpectreIR
        {
            get
            {
                return canAfficheSpectreIR;
            }

            set
            {
                canAfficheSpectreIR = value;
                RaisePropertyChanged("CanAfficheSpectreIR");
            }
        }

        // Affiche ou non le spectre RMN Expérimental
        public bool CanAfficheSpectreRMNExp
        {
            get
            {
                return canAfficheSpectreRMNExp;
            }

            set
            {
                canAfficheSpectreRMNExp = value;
                RaisePropertyChanged("CanAfficheSpectreRMNExp");
            }
        }

        // Affiche ou non le spectre RMN Simulé
        public bool CanAfficheSpectreRMNSim
        {
            get
            {
                return canAfficheSpectreRMNSim;
            }

            set
            {
                canAfficheSpectreRMNSim = value;
                RaisePropertyChanged("CanAfficheSpectreRMNSim");
            }
        }

        public string CASEnCours { get; set; }

        #endregion
        #region LesCommandes
        /// <summary>
        /// Each property returns the RelayCommand created in the constructor, so bindings always
        /// get the same command instance.
        /// </summary>
        public ICommand ShowDlogExerciceCreate
        {
            get
            {
                return showDlogExerciceCreateImpl;
            }
        }

        public ICommand ShowDlogExerciceOpen
        {
            get
            {
                return showDlogExerciceOpenImpl;
            }
        }

        public ICommand ShowSolutionExercice
        {
            get
            {
                return showSolutionExerciceImpl;
            }
        }

        public ICommand DoMenuCommand
        {
            get
            {
                return menuCommandImpl;
            }
        }

        public ICommand MiseAuPoint
        {
            get
            {
                return miseAuPointImpl;
            }
        }

        public ICommand ShowResultats
        {
            get
            {
                return showResultatsImpl;
            }
        }

        public ICommand ShowEditeur
        {
            get { return showEditeurImpl; }
        }

        public ICommand AjouterBibliotheque
        {
            get { return ajouterBibliothequeImpl; }
        }
        
        public ICommand AjouterFichier
        {
            get { return ajouterFichierImpl; }
        }

        public ICommand OuvrirFichier
        {
            get { return ouvrirFichierImpl; }
        }

        public ICommand AjouterExerciceBibliotheque
        {
            get { return ajouterExerciceBibliothequeImpl; }
        }

        public ICommand AjouterExerciceFichier
        {
            get { return ajouterExerciceFichierImpl; }
        }

        public ICommand OuvrirExerciceFichier
        {
            get { return ouvrirExerciceFichierImpl; }
        }

        public ICommand ShowDlogAutomate
        {
            get { return showDlogAutomateImpl; }
        }

        public ICommand ShowDlogActivite
        {
            get { return showDlogActiviteImpl; }
        }

        public ICommand ShowDlogInfo
        {
            get { return showDlogInfoImpl; }
        }
        #endregion
        #region Commandes génériques
        /// <summary>
        /// The generic commands run these empty methods unless a page overrides them.
        /// </summary>
        protected virtual void ExecuteMiseAuPoint()
        {
        }

        protected virtual void ExecuteShowResultats()
        {
        }

        protected virtual void ExecuteMenuCommand()
        {
        }

        /// <summary>
        /// Condition of ShowDlogExerciceCreate. Override it to return false on pages where
        /// exercises cannot be created.
        /// </summary>
        public virtual bool CanCreateExercice()
        {
            return true;
        }

        public virtual void ExecuteShowDlogExerciceCreate()
        {
        }

        public virtual void ExecuteShowDlogExerciceOpen()
        {
        }
        #endregion
        #region Commandes spécifiques
        /// <summary>
        /// Shows the solution panel. The command only runs while CanDeblocExercice is true.
        /// </summary>
        protected virtual void ExecuteShowSolutionExercice()
        {
            AfficheSolution = true;
        }

        protected virtual void ExecuteShowEditeur()
        {
        }

        /// <summary>
        /// Pages that offer saving to the library override this method; on the others the command
        /// is unavailable (the base version throws).
        /// </summary>
        protected virtual void ExecuteAjouterBibliotheque()
        {
            throw new NotImplementedException("ajouter bibliotheque");
        }

        /// <summary>
        /// Copies the new folder and name into whichever simulations exist, then reloads only the
        /// list for that folder. For example, dossier "Elève" refreshes ListeEleve and leaves the
        /// other two lists unchanged; any other string only renames the simulations.
        /// </summary>
        public virtual void UpdateBibliotheque(string dossier, string name)
        {
            if (simulationGraphe != null)
            {
                simulationGraphe.Dossier = dossier;
                simulationGraphe.Titre = name;
            }
            if (simulationMol != null)
            {
                simulationMol.Dossier = dossier;
                simulationMol.Titre = name;
            }

            switch (dossier)
            {
                case "Collection":
                    ListeHelper.ListeCollection = ChimPackDB.GetListeCollection(DBTable);
                    break;
                case "Personnel":
                    ListeHelper.ListePersonnel = ChimPackDB.GetListePersonnel(DBTable);
                    break;
                case "Elève":
                    ListeHelper.ListeEleve = ChimPackDB.GetListeEleve(DBTable);
                    break;
            }
        }

        /// <summary>
        /// Like ExecuteAjouterBibliotheque, this throws unless overridden. redefinie keeps the
        /// AjouterFichier command disabled on pages without an override.
        /// </summary>
        protected virtual void ExecuteAjouterFichier()
        {
            throw new NotImplementedException("ajouter fichier");
        }

        /// <summary>
        /// Save and Load throw in the base class, so every page that reads or writes files
        /// overrides them; the opening commands are unavailable on a page without Load.
        /// </summary>
        public virtual void Save(string fileName)
        {
            throw new NotImplementedException("save fichier");
        }

        /// <summary>
        /// The sender is this page, so the receiver can call back into its Load(string) override.
        /// </summary>
        protected virtual void ExecuteOuvrirFichier()
        {
            // Opening a file is delegated to whoever listens for DlogMessage.dlogLoadFichier. The opening
            // of an exercise file sends the same message, so the receiver cannot tell the two
            // requests apart.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));
        }

        /// <summary>
        /// The base version throws. Both opening commands check redefinie for Load(string) and stay
        /// disabled on pages that keep this version.
        /// </summary>
        public virtual void Load(string fileName)
        {
            throw new NotImplementedException("Load fichier");
        }

        /// <summary>
        /// Runs only when SimulationGraphe is set, through its command condition; empty here.
        /// </summary>
        protected virtual void ExecuteAjouterExerciceBibliotheque()
        {
        }

        /// <summary>
        /// Fills the exercise lists of ListeHelper, not ListeExerciceHelper, for the given folder.
        /// Folder names other than the three handled cases change nothing.
        /// </summary>
        public virtual void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Collection":
                    ListeHelper.ListeExerciceCollection = ChimPackDB.GetListeExerciceCollection(DBTable);
                    break;
                case "Personnel":
                    ListeHelper.ListeExercicePersonnel = ChimPackDB.GetListeExercicePersonnel(DBTable);
                    break;
                case "Elève":
                    ListeHelper.ListeExerciceEleve = ChimPackDB.GetListeExerciceEleve(DBTable);
                    break;
            }
        }

        /// <summary>
        /// Enabled only while SimulationGraphe is non-null. The page is sent as the message sender
        /// so the receiver knows which page adds the exercise.
        /// </summary>
        protected virtual void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.AjouterExercice));
        }

        /// <summary>
        /// Sends the same dlogLoadFichier message as ExecuteOuvrirFichier, under the same
        /// Load(string) condition.
        /// </summary>
        protected virtual void ExecuteOuvrirExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));
        }

        protected virtual void ExecuteShowDlogAutomate()
        {
        }


        protected virtual void ExecuteShowDlogActivite()
        {
        }

        protected virtual void ExecuteShowDlogInfo()
        {
        }
        #endregion
        #region Helpers
        // Message utilisé pour l'aide
        public virtual void message(string msg, HelpIdentifier helpCible, int seconds = 0)
        {
            // Wraps the text, help target and display duration in a HelpMessage for whoever
            // listens. With seconds at its default of 0, the message carries 0 as its duration.
            Messenger.Default.Send(
                new GenericMessage<HelpMessage>(new HelpMessage(msg, helpCible, seconds)));

        }

        public virtual void GlobalMessage(string msg, int seconds = 0)
        {
            // Same pattern as message, but for the application-wide message, with no help target.
            Messenger.Default.Send(
                new GenericMessage<GlobalMessage>(new GlobalMessage(msg, seconds)));
        }

        // Préparation du menu contextuel géré
        public virtual void PrepareContextMenu(ref ContextMenu contextMenu)
        {
            // The method only appends to the menu it is given. A separator goes in only when items
            // already exist, so a section never starts the menu with a separator.
            if (possedeMol)
            {
                if (contextMenu.Items.Count > 0)
                {
                    contextMenu.Items.Add(new Separator());
                }
                
                // The "Molécule" submenu collects geometry and transfer entries. The four copy,
                // image, print and document entries go directly into the main menu before it.
                MenuItem miGeometrie =
                    new MenuItem()
                        {
                            Header = "Molécule"
                        };

                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier la molécule", CONTEXT_MENU_COMMAND.copier_mol, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image de la molécule...", CONTEXT_MENU_COMMAND.enregistrer_mol, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer la molécule", CONTEXT_MENU_COMMAND.imprimer_mol, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Ajouter l'image de la molécule au porte documents...", CONTEXT_MENU_COMMAND.ajouterDoc_molecule, this, null));

                // Each entry is built by ContextMenuHelp.ContextMenuItem from a label, a command
                // kind, this page and an optional parameter.
                miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Centrer la molécule", CONTEXT_MENU_COMMAND.centrer, this, null));
                // The stereochemistry page gets two extra entries: "Effacer les sélections" when
                // the molecule's selection list is non-empty, and Newman projection when
                // CanDoNewman allows it.
                if (this is PageStereochimieViewModel)
                {
                    // The cast to PageMolViewModel gives access to the molecule's geometry
                    // selection list.
                    if (((PageMolViewModel)this).Mol.Geometrie.SelectListe.Count > 0)
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Effacer les sélections", CONTEXT_MENU_COMMAND.effacerSelections, this, null));
                    }

                    if (((PageStereochimieViewModel)this).CanDoNewman)
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Projection de Newman", CONTEXT_MENU_COMMAND.newman, this, null));
                    }
                }
                
                miGeometrie.Items.Add(new Separator());
                // The four optimisation entries share one command kind and differ only by the
                // OPTIMISATION engine passed as the parameter.
                miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Optimisation géométrie", CONTEXT_MENU_COMMAND.optimiser, this, TelbeTra.Geometrie.OPTIMISATION.CHIMPACK));
                miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Optimisation (OpenBabel)", CONTEXT_MENU_COMMAND.optimiser, this, TelbeTra.Geometrie.OPTIMISATION.OPENBABEL));
                miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Optimisation (Tinker)", CONTEXT_MENU_COMMAND.optimiser, this, TelbeTra.Geometrie.OPTIMISATION.TINKER));
                miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Optimisation (MOPAC)", CONTEXT_MENU_COMMAND.optimiser, this, TelbeTra.Geometrie.OPTIMISATION.MOPAC));


                miGeometrie.Items.Add(new Separator());

                // Transfer entries appear only on spectrum, stereochemistry and molecular-orbital
                // pages; other molecule pages get just the centring and optimisation entries.
                if (this is PageSpectreViewModel ||
                    this is PageStereochimieViewModel ||
                    this is PageOMViewModel)
                {
                    // A page never offers a transfer to its own module. For example, a UV page
                    // that is neither stereochemistry nor OM skips "Transférer vers UV", and a
                    // stereochemistry or OM page keeps the entry whenever CanAfficheSpectreUV is
                    // true.
                    if (CanAfficheSpectreUV && (!(this is PageUVViewModel) || this is PageStereochimieViewModel || this is PageOMViewModel))
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers UV", CONTEXT_MENU_COMMAND.transferer, this, MODULE.UV));
                    }

                    if (CanAfficheSpectreIR && (!(this is PageIRViewModel) || this is PageStereochimieViewModel || this is PageOMViewModel))
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers IR", CONTEXT_MENU_COMMAND.transferer, this, MODULE.IR));
                    }

                    if (CanAfficheSpectreRMNExp && (!(this is PageRMNViewModel) || this is PageStereochimieViewModel || this is PageOMViewModel))
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers RMN (spectre expérimental)", CONTEXT_MENU_COMMAND.transferer, this, MODULE.RMNExp));
                    }

                    // Unlike the three entries above, the simulated RMN transfer depends only on
                    // the page type, not on a CanAfficheSpectre flag.
                    if (!(this is PageRMNViewModel) || this is PageStereochimieViewModel || this is PageOMViewModel)
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers RMN (spectre simulé)", CONTEXT_MENU_COMMAND.transferer, this, MODULE.RMNSim));
                    }

                    // The stereochemistry and OM entries are left out only on their own pages.
                    if (!(this is PageStereochimieViewModel))
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers Stéréochimie", CONTEXT_MENU_COMMAND.transferer, this, MODULE.STEREOCHIMIE));
                    }

                    if (!(this is PageOMViewModel))
                    {
                        miGeometrie.Items.Add(ContextMenuHelp.ContextMenuItem("Transférer vers Orbitales Moléculaires", CONTEXT_MENU_COMMAND.transferer, this, MODULE.OM));
                    }
                }

                // The submenu is added last, after all its items, so it appears after the four
                // molecule entries.
                contextMenu.Items.Add(miGeometrie);
            }

            // Whole-page copy, image, print and document entries need both a graph and a molecule
            // on the page.
            if (possedeGraphe && possedeMol)
            {
                if (contextMenu.Items.Count > 0)
                {
                    contextMenu.Items.Add(new Separator());
                }

                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier la page", CONTEXT_MENU_COMMAND.copier_page, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image de la page...", CONTEXT_MENU_COMMAND.enregistrer_page, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer la page", CONTEXT_MENU_COMMAND.imprimer_page, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Ajouter l'image de la page au porte documents...", CONTEXT_MENU_COMMAND.ajouterDoc_page, this, null));
            }

            // Classification entries depend on the virtual possedeClassification3D, which is false
            // here, so only overriding pages get this section.
            if (possedeClassification3D())
            {
                if (contextMenu.Items.Count > 0)
                {
                    contextMenu.Items.Add(new Separator());
                }
        
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier la classification", CONTEXT_MENU_COMMAND.copier_classification, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image de la classification...", CONTEXT_MENU_COMMAND.enregistrer_classification, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer la classification", CONTEXT_MENU_COMMAND.imprimer_classification, this, null));
            }
        }

        /// <summary>
        /// Pages that show a 3D classification override this to return true.
        /// </summary>
        protected virtual bool possedeClassification3D()
        {
            return false;
        }

        /// <summary>
        /// The base version handles no tag and returns false. Overrides return true for the
        /// context-menu commands they handle.
        /// </summary>
        public virtual bool TraiteContextMenu(ContextMenuTag tag)
        {
            return false;
        }

        #endregion

        #region Locales
        /// <summary>
        /// Help texts for the graph tools. The lines are joined with "\r", so a display that breaks
        /// lines on it shows each sentence on its own line.
        /// </summary>
        public string Message_outil_zoom
        {
            get { return "Outil : ZOOM " + "\r" +
                "Click droit pour zoomer." + "\r" + 
                "Cliquer (gauche) et déplacer le curseur pour déplacer la zone d'affichage." + "\r" +
                "Double click (gauche) pour rétablir l'état initial."; }
        }

        public string Message_outil_tangente
        {
            get{ return "Outil : TANGENTES " + "\r" +
                "Un premier click (gauche) sur la courbe permet de placer le point d'ancrage de la première tangente, déplacer le curseur pour orienter la tangente" + "\r" +
                "Un second click sur la courbe permet de placer le point d'ancrage de la seconde tangente." + "\r" +
                "Cliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";}
        }

        public string Message_outil_droite
        {
            get
            {
                return "Outil : DROITE " + "\r" +
                "Cliquer (gauche) pour positionner le point de contrôle de la droite puis déplacer le curseur pour tracer le segment de droite." + "\r" +
                "Cliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";
            }
        }

        public string Message_outil_pente
        {
            get
            {
                return "Outil : TANGENTE " + "\r" +
                "Cliquer (gauche) pour positionner le point de contrôle de la tangente puis déplacer le curseur pour tracer la tangente." + "\r" +
                "Cliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";
            }
        }

        public string Message_outil_rappels
        {
            get
            {
                return "Outil : TRAITS DE RAPPEL" + "\r" +
                        "Cliquer (gauche) pour positionner le point de contrôle." + "\r" +
                        "Cliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }

        public string Message_outil_rappel
        {
            get
            {
                return "Outil : TRAIT DE RAPPEL" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur pour positionner le point de contrôle." + "\r" +
                        "Cliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }

        public string Message_outil_texte
        {
            get
            {
                return "Outil : TEXTE" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur pour positionner le point de contrôle du texte affiché." + "\r" +
                        "Remplir la boîte de dialogue poua afficher le texte souhaité" + "\r" +
                        "Cliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }

        public string Message_outil_regle
        {
            get
            {
                return "Outil : REGLE" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur pour positionner la règle." + "\r" +
                        "Cliquer sur le rectangle jaune du haut pour mofifier la longueur de la règle" + "\r" +
                        "Cliquer sur le rectangle jaune du milieu pour déplacer la règle.";
            }
        }

        public string Message_outil_picsrmn
        {
            get
            {
                return "Outil : PIC RMN" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur pour positionner le centre du massif." + "\r" +
                        "Compléter la boite de dialogue pour décrire la multiplicité et les couplages." + "\r" +
                        "Cliquer sur le rectangle jaune pour déplacer le massif.";
            }
        }

        public string Message_outil_ciseau
        {
            get
            {
                return "Outil : CISEAU" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur. La zone sélectionnée ne sera plus tracée." + "\r" +
                        "Le menu contextuel (click droit) permettra de revenir au graphe initial";
            }
        }

        public string Message_outil_couplage
        {
            get
            {
                return "Outil : COUPLAGE" + "\r" +
                        "Cliquer (gauche) puis déplacer le curseur à la vertical d'un pic." + "\r" +
                        "Cliquer à nouveau pour repérer l'autre pic." + "\r" +
                        "La constante de couplage est alors affichée";
            }
        }

        /// <summary>
        /// Unlike the other tool messages, this text is a single line.
        /// </summary>
        public string Message_outil_superposerIR
        {
            get
            {
                return "Superposition de plusieurs spectres IR";
            }
        }
        #endregion
    }
}

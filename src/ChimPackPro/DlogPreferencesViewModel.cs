/*
 * Backs a preferences dialog with three pages: operating mode and password change, database
 * maintenance, and molecular-orbital calculation settings. The constructor runs one initialiser
 * per page; each reads the persisted application settings into backing fields and creates that
 * page's RelayCommands. Most public setters write through to Properties.Settings.Default, save at
 * once, and often copy the value into Global so the rest of the program sees it while the dialog
 * is still open. The password fields form a chain in which each step resets the later ones. On the
 * database page, the integer DataBase (0 for the whole database, 1 to 6 for one table) drives the
 * page's flags, tooltips, current TABLE and displayed rows.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using EvroZa;
using Simulation;
using TelbeTra;
using Composants;
using System.Data;
using ChimPackPro.DataBase;
using System.Windows.Media;

namespace ChimPackPro
{
    public class DlogPreferencesViewModel : DlogBaseViewModel
    {

        #region Constructeurs

        /// <summary>
        /// Order matters: initialiseDataBase calls ChimPackDB.Sauvegarde before any reinitialise or
        /// delete command can run, and doBaseRevenir later calls ChimPackDB.Restaure.
        /// </summary>
        public DlogPreferencesViewModel() : base()
        {
            // Keyword that the base dialog uses for this window's help.
            HelpKeyWord = "Dialogue : préférences";

            initialisePreferences();
            initialiseDataBase();
            initialisePageOM();
        }

        #endregion

        #region Commandes

        private RelayCommand doSaveImpl;

        public ICommand Save { get { return doSaveImpl; } }

        /// <summary>
        /// The save only goes through when all three flags are true: the old password matched the
        /// stored or super password, the new one is not empty, and the confirmation equals it.
        /// Clearing afterwards sets the flags back to false, so a second click does nothing until
        /// the fields are filled again.
        /// </summary>
        private void doSave()
        {
            if (!(GoodOld && GoodNew && GoodVerif)) return;
            Properties.Settings.Default.MotPasse = NewMotPasse;
            Properties.Settings.Default.Save();
            clearZoneMotPasse();
        }

        #endregion

        #region Page Compte "Mode"

        /// <summary>
        /// Assigning through the properties is deliberate. Setting OldMotPasse to "" runs
        /// verifieOld, which clears GoodOld, GoodNew, GoodVerif and the confirmation. Setting
        /// NewMotPasse to "" runs checkNew. So all three flags end up false even though they were
        /// already assigned above.
        /// </summary>
        private void clearZoneMotPasse()
        {
            GoodOld = false;
            GoodNew = false;
            GoodVerif = false;
            OldMotPasse = "";
            NewMotPasse = "";
            VerifNewMotPasse = "";
        }

        /// <summary>
        /// Fills the backing fields directly rather than the properties, so opening the dialog
        /// neither saves settings nor runs updateSettingsMode. If the stored mode is neither PROF
        /// nor ELEVE, both flags start false.
        /// </summary>
        private void initialisePreferences()
        {
            useMotPasse = Properties.Settings.Default.UseMotPasse;
            modeProf = Properties.Settings.Default.Mode == JalteNex.MODE.PROF;
            modeEleve = Properties.Settings.Default.Mode == JalteNex.MODE.ELEVE;

            doSaveImpl = new RelayCommand(doSave);
            clearZoneMotPasse();
        }

        private bool useMotPasse;

        /// <summary>
        /// Every change is saved to the settings file at once; there is no cancel for this option.
        /// </summary>
        public bool UseMotPasse
        {
            get { return useMotPasse; }
            set
            {
                useMotPasse = value;
                Properties.Settings.Default.UseMotPasse = useMotPasse;
                Properties.Settings.Default.Save();
                RaisePropertyChanged("UseMotPasse");
            }
        }

        /// <summary>
        /// The stored mode is derived only from ModeProf, so it is PROF when modeProf is true and
        /// ELEVE otherwise. It is then copied to Global.Mode and turned into the "PROF"/"ELEVE"
        /// string for ChimPackDB.Auteur. These are the same strings that
        /// UtilisateurTemplateSelector compares row authors against.
        /// </summary>
        private void updateSettingsMode()
        {
            Properties.Settings.Default.Mode = ModeProf ? MODE.PROF : MODE.ELEVE;
            Properties.Settings.Default.Save();
            Global.Mode = Properties.Settings.Default.Mode;
            ChimPackDB.Auteur = (ModeProf) ? "PROF" : "ELEVE";
        }

        private bool modeProf;

        public bool ModeProf
        {
            get { return modeProf; }
            set
            {
                modeProf = value;
                updateSettingsMode();
                RaisePropertyChanged("ModeProf");
            }
        }

        private bool modeEleve;

        /// <summary>
        /// The value stored here never reaches the settings. updateSettingsMode reads ModeProf, so
        /// setting ModeEleve to true saves ELEVE only if modeProf is already false.
        /// </summary>
        public bool ModeEleve
        {
            get { return modeEleve; }
            set
            {
                modeEleve = value;
                updateSettingsMode();
                RaisePropertyChanged("ModeEleve");
            }
        }

        /// <summary>
        /// Either the current password or SuperMotPasse unlocks the change. Whenever the old field
        /// changes, the later steps are invalidated: GoodNew goes false even if NewMotPasse still
        /// holds text, and clearing VerifNewMotPasse runs verifieNew, which leaves GoodVerif false.
        /// The new password must therefore be typed again after the old one.
        /// </summary>
        private void verifieOld()
        {
            GoodOld = !string.IsNullOrEmpty(oldMotPasse) && 
                        ((oldMotPasse == Properties.Settings.Default.MotPasse) || (oldMotPasse == Properties.Settings.Default.SuperMotPasse));
            GoodNew = false;
            GoodVerif = false;
            VerifNewMotPasse = "";
        }

        /// <summary>
        /// Any non-empty string is accepted as a new password. The confirmation text is kept, but
        /// GoodVerif stays false until VerifNewMotPasse is set again.
        /// </summary>
        private void checkNew()
        {
            GoodNew = !string.IsNullOrEmpty(newMotPasse);
            GoodVerif = false;
        }

        /// <summary>
        /// Example: new "abc" with confirmation "abc" gives true. An empty confirmation gives false
        /// even when the new password is also empty.
        /// </summary>
        private void verifieNew()
        {
            GoodVerif = !string.IsNullOrEmpty(verifNewMotPasse) && (newMotPasse == verifNewMotPasse);
        }

        private bool goodOld;

        public bool GoodOld
        {
            get { return goodOld; }
            set
            {
                goodOld = value;
                RaisePropertyChanged("GoodOld");
            }
        }

        private bool goodNew;

        public bool GoodNew
        {
            get { return goodNew; }
            set
            {
                goodNew = value;
                RaisePropertyChanged("GoodNew");
            }
        }

        private bool goodVerif;

        public bool GoodVerif
        {
            get { return goodVerif; }
            set
            {
                goodVerif = value;
                RaisePropertyChanged("GoodVerif");
            }
        }

        /// <summary>
        /// Validation runs before the change notification, so bindings that read GoodOld in
        /// response already see the updated value.
        /// </summary>
        private string oldMotPasse;

        public string OldMotPasse
        {
            get { return oldMotPasse; }
            set
            {
                oldMotPasse = value;
                verifieOld();
                RaisePropertyChanged("OldMotPasse");
            }
        }

        private string newMotPasse;

        public string NewMotPasse
        {
            get { return newMotPasse; }
            set
            {
                newMotPasse = value;
                checkNew();
                RaisePropertyChanged("NewMotPasse");
            }
        }

        private string verifNewMotPasse;

        public string VerifNewMotPasse
        {
            get { return verifNewMotPasse; }
            set
            {
                verifNewMotPasse = value;
                verifieNew();
                RaisePropertyChanged("VerifNewMotPasse");
            }
        }

        #endregion

        #region Page Compte "Base de données"

        /// <summary>
        /// The first seven commands choose which part of the database is shown. The last five
        /// modify the chosen part and then enable the restore button.
        /// </summary>
        private RelayCommand doBaseGeneraleImpl;
        private RelayCommand doBaseDosageImpl;
        private RelayCommand doBaseCinetiqueImpl;
        private RelayCommand doBaseMolImpl;
        private RelayCommand doBaseExoUVImpl;
        private RelayCommand doBaseExoSpectroImpl;
        private RelayCommand doBaseBarriereImpl;

        private RelayCommand doBaseInitialisationImpl;
        private RelayCommand doBaseRevenirImpl;
        private RelayCommand doBaseSupprimeProfImpl;
        private RelayCommand doBaseSupprimeEleveImpl;
        private RelayCommand doBaseSupprimeSelectionImpl;

        public ICommand BaseGenerale { get { return doBaseGeneraleImpl; } }
        public ICommand BaseDosage { get { return doBaseDosageImpl; } }
        public ICommand BaseCinetique { get { return doBaseCinetiqueImpl; } }
        public ICommand BaseMol { get { return doBaseMolImpl; } }
        public ICommand BaseExoUV { get { return doBaseExoUVImpl; } }
        public ICommand BaseExoSpectro { get { return doBaseExoSpectroImpl; } }
        public ICommand BaseBarriere { get { return doBaseBarriereImpl; } }

        public ICommand BaseInitialisation { get { return doBaseInitialisationImpl; } }
        public ICommand BaseRevenir { get { return doBaseRevenirImpl; } }
        public ICommand BaseSupprimeProf { get { return doBaseSupprimeProfImpl; } }
        public ICommand BaseSupprimeEleve { get { return doBaseSupprimeEleveImpl; } }
        public ICommand BaseSupprimeSelection { get { return doBaseSupprimeSelectionImpl; } }

        /// <summary>
        /// DataBase = 0 goes through its setter, which selects TABLE.GENERALE, sets the
        /// whole-database tooltips and skips loading rows. Rows therefore stays null until a single
        /// table is chosen.
        /// </summary>
        private void initialiseDataBase()
        {
            doBaseGeneraleImpl = new RelayCommand(doBaseGenerale);
            doBaseDosageImpl = new RelayCommand(doBaseDosage);
            doBaseCinetiqueImpl = new RelayCommand(doBaseCinetique);
            doBaseMolImpl = new RelayCommand(doBaseMol);
            doBaseExoUVImpl = new RelayCommand(doBaseExoUV);
            doBaseExoSpectroImpl = new RelayCommand(doBaseExoSpectro);
            doBaseBarriereImpl = new RelayCommand(doBaseBarriere);

            doBaseInitialisationImpl = new RelayCommand(doBaseInitialisation);
            doBaseRevenirImpl = new RelayCommand(doBaseRevenir);
            doBaseSupprimeProfImpl = new RelayCommand(doBaseSupprimeProf);
            doBaseSupprimeEleveImpl = new RelayCommand(doBaseSupprimeEleve);
            doBaseSupprimeSelectionImpl = new RelayCommand(doBaseSupprimeSelection);

            DataBase = 0;
            ShowTable = false;
            ShowRevenir = false;

            // Called on every construction, so each opening of the dialog takes a new Sauvegarde
            // before the user can modify anything.
            ChimPackDB.Sauvegarde();
        }

        /// <summary>
        /// Each selection command only assigns an index; the DataBase setter does all the visible
        /// work.
        /// </summary>
        private void doBaseGenerale()
        {
            DataBase = 0;
        }

        private void doBaseDosage()
        {
            DataBase = 1;
        }

        private void doBaseCinetique()
        {
            DataBase = 2;
        }

        private void doBaseMol()
        {
            DataBase = 3;
        }

        private void doBaseExoUV()
        {
            DataBase = 4;
        }

        private void doBaseExoSpectro()
        {
            DataBase = 5;
        }

        private void doBaseBarriere()
        {
            DataBase = 6;
        }

        /// <summary>
        /// Index 0 reinitialises the whole database with no table refresh, because no table is
        /// shown. Any other index reinitialises only the current table and reloads its rows. Either
        /// way, ShowRevenir exposes the restore button.
        /// </summary>
        private void doBaseInitialisation()
        {
            if (DataBase == 0)
                ChimPackDB.Reinitialise();
            else
            {
                ChimPackDB.Reinitialise(table);
                afficheTable();
            }
            ShowRevenir = true;
        }

        /// <summary>
        /// Restaure undoes every change since the Sauvegarde, not only the last command.
        /// afficheTable returns at once when the whole database is selected.
        /// </summary>
        private void doBaseRevenir()
        {
            ChimPackDB.Restaure();
            afficheTable();
            ShowRevenir = false;
        }

        /// <summary>
        /// Same pattern as doBaseInitialisation: index 0 works on the whole database, and otherwise
        /// only the current table is changed and reloaded.
        /// </summary>
        private void doBaseSupprimeProf()
        {
            if (DataBase == 0)
                ChimPackDB.SupprimeProf();
            else
            {
                ChimPackDB.SupprimeProf(table);
                afficheTable();
            }
            ShowRevenir = true;
        }

        /// <summary>
        /// Same pattern again, removing student additions instead of teacher ones.
        /// </summary>
        private void doBaseSupprimeEleve()
        {
            if (DataBase == 0)
                ChimPackDB.SupprimeEleve();
            else
            {
                ChimPackDB.SupprimeEleve(table);
                afficheTable();
            }
            ShowRevenir = true;
       }

        /// <summary>
        /// Rows are identified for deletion by their Titre only. The list comes from the
        /// ADSelectRow objects that afficheTable put behind Rows, read back through
        /// SourceCollection. If nothing is checked, an empty collection is still passed on, and the
        /// table is reloaded afterwards, which also clears every checkbox.
        /// </summary>
        private void doBaseSupprimeSelection()
        {
            StringCollection l = new StringCollection();
            foreach (ADSelectRow r in Rows.SourceCollection)
            {
                if (r.Select)
                {
                    l.Add(r.Titre);
                }
            }
            ChimPackDB.SupprimeSelection(table, l);
            afficheTable();
            ShowRevenir = true;
        }       

        /// <summary>
        /// DataGenerale through DataBarriereRotation are driven only by the DataBase setter. For an
        /// index from 0 to 6, exactly one of them is true, which suits radio-style bindings.
        /// </summary>
        private bool dataGenerale;

        public bool DataGenerale
        {
            get { return dataGenerale; }
            set
            {
                dataGenerale = value;
                RaisePropertyChanged("DataGenerale");
            }
        }

        private bool dataDosage;

        public bool DataDosage
        {
            get { return dataDosage; }
            set
            {
                dataDosage = value;
                RaisePropertyChanged("DataDosage");
            }
        }

        private bool dataCinetique;

        public bool DataCinetique
        {
            get { return dataCinetique; }
            set
            {
                dataCinetique = value;
                RaisePropertyChanged("DataCinetique");
            }
        }

        private bool dataMol;

        public bool DataMol
        {
            get { return dataMol; }
            set
            {
                dataMol = value;
                RaisePropertyChanged("DataMol");
            }
        }

        private bool dataExoUV;

        public bool DataExoUV
        {
            get { return dataExoUV; }
            set
            {
                dataExoUV = value;
                RaisePropertyChanged("DataExoUV");
            }
        }


        private bool dataExoSpectro;

        public bool DataExoSpectro
        {
            get { return dataExoSpectro; }
            set
            {
                dataExoSpectro = value;
                RaisePropertyChanged("DataExoSpectro");
            }
        }

        private bool dataBarriereRotation;

        public bool DataBarriereRotation
        {
            get { return dataBarriereRotation; }
            set
            {
                dataBarriereRotation = value;
                RaisePropertyChanged("DataBarriereRotation");
            }
        }

        /// <summary>
        /// Example: DataBase = 3 sets DataMol true and the other flags false, sets ShowTable true,
        /// uses the molecules tooltip, sets table to MOL, switches the three button tooltips to
        /// their per-table text, and loads the MOL rows. DataBase = 0 hides the table and uses the
        /// whole-database tooltips, but leaves Rows holding the previously loaded list.
        /// </summary>
        private int dataBase;

        public int DataBase
        {
            get { return dataBase; }
            set
            {
                dataBase = value;
                // Affecte les bools :
                DataGenerale = (dataBase == 0);
                DataDosage = (dataBase == 1);
                DataCinetique = (dataBase == 2);
                DataMol = (dataBase == 3);
                DataExoUV = (dataBase == 4);
                DataExoSpectro = (dataBase == 5);
                DataBarriereRotation = (dataBase == 6);
                // Affiche la table :
                ShowTable = (dataBase >= 1);
                // The index-to-TABLE mapping must stay in step with the values assigned by
                // doBaseGenerale through doBaseBarriere. An index outside 0 to 6 matches no case
                // and keeps the previous table.
                switch (dataBase)
                {
                    case 0:
                        TooltipBase = tooltipMsgBaseG;
                        table = TABLE.GENERALE;
                        break;
                    case 1:
                        TooltipBase = tooltipMsgBaseDosage;
                        table = TABLE.DOSAGE;
                        break;
                    case 2:
                        TooltipBase = tooltipMsgBaseCinetique;
                        table = TABLE.CINETIQUE;
                        break;
                    case 3:
                        TooltipBase = tooltipMsgBaseMol;
                        table = TABLE.MOL;
                        break;
                    case 4:
                        TooltipBase = tooltipMsgBaseUV;
                        table = TABLE.EXO_UV;
                        break;
                    case 5:
                        TooltipBase = tooltipMsgBaseSpectro;
                        table = TABLE.EXO_SPECTRO;
                        break;
                    case 6:
                        TooltipBase = tooltipMsgBaseBarriere;
                        table = TABLE.BARRIERE;
                        break;
                }
                // The three button tooltips only distinguish the whole database (0) from a single
                // table (1 or more).
                TooltipBtnInit = (dataBase >= 1) ? tooltipMsgInit : tooltipMsgInitG;
                TooltipBtnProf = (dataBase >= 1) ? tooltipMsgProf : tooltipMsgProfG;
                TooltipBtnEleve = (dataBase >= 1) ? tooltipMsgEleve : tooltipMsgEleveG;
                if (dataBase >= 1)
                {
                    afficheTable();
                }
            }
       }

        private bool showTable;

        public bool ShowTable
        {
            get { return showTable; }
            set
            {
                showTable = value;
                RaisePropertyChanged("ShowTable");
            }
        }

        /// <summary>
        /// Backing field for TooltipBase, the description of the part of the database currently
        /// selected.
        /// </summary>
        private string tooltipBase;

        #region Tooltips

        public string TooltipBase
        {
            get { return tooltipBase; }
            set
            {
                tooltipBase = value;
                RaisePropertyChanged("TooltipBase");
            }
        }

        private string tooltipBtnInit;

        public string TooltipBtnInit
        {
            get { return tooltipBtnInit; }
            set
            {
                tooltipBtnInit = value;
                RaisePropertyChanged("TooltipBtnInit");
            }
        }

        private string tooltipBtnProf;

        public string TooltipBtnProf
        {
            get { return tooltipBtnProf; }
            set
            {
                tooltipBtnProf = value;
                RaisePropertyChanged("TooltipBtnProf");
            }
        }

        private string tooltipBtnEleve;

        public string TooltipBtnEleve
        {
            get { return tooltipBtnEleve; }
            set
            {
                tooltipBtnEleve = value;
                RaisePropertyChanged("TooltipBtnEleve");
            }
        }

        /// <summary>
        /// Tooltip texts shown in the dialog; those ending in G describe whole-database actions.
        /// </summary>
        private const string tooltipMsgBaseG = "Gestion de l'ensemble de la base de données";
        private const string tooltipMsgBaseDosage = "Gestion de la table de données : dosage";
        private const string tooltipMsgBaseCinetique = "Gestion de la table de données : cinétique";
        private const string tooltipMsgBaseMol = "Gestion de la table de données : molécules";
        private const string tooltipMsgBaseSpectro = "Gestion de la table de données : exercices de spectro";
        private const string tooltipMsgBaseUV = "Gestion de la table de données : exercices UV-visible";
        private const string tooltipMsgBaseBarriere = "Gestion de la table de données : barrières de rotation";

        private const string tooltipMsgInitG = "Revenir à la base de données générée lors de l'installation du logiciel";
        private const string tooltipMsgInit = "Revenir au contenu de cette table de données générée lors de l'installation du logiciel";

        private const string tooltipMsgProfG = "Supprimer dans toute la base de données les ajouts effectués en mode professeur";
        private const string tooltipMsgProf = "Supprimer, dans cette table, les ajouts effectués en mode professeur";

        private const string tooltipMsgEleveG = "Supprimer dans toute la base de données les ajouts effectués par les élèves";
        private const string tooltipMsgEleve = "Supprimer, dans cette table, les ajouts effectués par les élèves";

        #endregion

        /// <summary>
        /// Set true by every modifying command and false by doBaseRevenir, so the restore button is
        /// visible only after a change.
        /// </summary>
        private bool showRevenir;

        public bool ShowRevenir
        {
            get { return showRevenir; }
            set
            {
                showRevenir = value;
                RaisePropertyChanged("ShowRevenir");
            }
        }

        private string tableHeader;

        public string TableHeader
        {
            get { return tableHeader; }
            set
            {
                tableHeader = value;
                RaisePropertyChanged("TableHeader");
            }
        }

        /// <summary>
        /// Loads the current table through ChimPackDB.DataTable and reads only its "Auteur" and
        /// "Titre" columns. Every row starts unselected, so any reload discards the user's
        /// checkboxes. Example: the MOL table with 12 rows gives the header "Table : structures
        /// moléculaires (12 entrées)".
        /// </summary>
        private void afficheTable()
        {
            if (table == TABLE.GENERALE) return;
            DataTable dt = ChimPackDB.DataTable(table);
            List<ADSelectRow> l = new List<ADSelectRow>();
            foreach (DataRow r in dt.Rows)
            {
                l.Add(new ADSelectRow()
                {
                    Auteur = r["Auteur"].ToString(),
                    Titre = r["Titre"].ToString(),
                    Select = false
                });
            }
            string tmp = "Table : ";
            switch (table)
            {
                case TABLE.DOSAGE:
                    tmp += "dosage";
                    break;
                case TABLE.CINETIQUE:
                    tmp += "cinétique";
                    break;
                case TABLE.MOL:
                    tmp += "structures moléculaires";
                    break;
                case TABLE.EXO_SPECTRO:
                    tmp += "exercices de spectro IR, RMN";
                    break;
                case TABLE.EXO_UV:
                    tmp += "exercices spectro UV-visible";
                    break;
                case TABLE.BARRIERE:
                    tmp += "barrières de rotation";
                    break;
            }
            tmp += " (";
            tmp += ( dt.Rows.Count).ToString();
            tmp += " entrées)";
            TableHeader = tmp;
            // A new default view is built on each call and assigned through the setter, so
            // bindings rebind to the fresh list.
            Rows = CollectionViewSource.GetDefaultView(l);
        }

        /// <summary>
        /// The table that the modifying commands act on; it is assigned only in the DataBase
        /// setter.
        /// </summary>
        private TABLE table;

        /// <summary>
        /// Backing field for Rows, the default collection view over the list that afficheTable
        /// builds.
        /// </summary>
        private System.ComponentModel.ICollectionView _rows;
        public System.ComponentModel.ICollectionView Rows
        {
            get { return _rows; }
            private set
            {
                _rows = value;
                RaisePropertyChanged("Rows");
            }
        }
        
        #endregion

        #region Page Compte "Orbitales moléculaires"

        private RelayCommand searchPathImpl;
        public ICommand SearchPath { get { return searchPathImpl; } }

        private RelayCommand initCalculsOMImpl;
        public ICommand InitCalculsOM { get { return initCalculsOMImpl; } }

        /// <summary>
        /// Fills backing fields directly, so loading neither saves the settings nor updates Global.
        /// The method lists are fixed here and are not read from the settings.
        /// </summary>
        private void initialisePageOM()
        {
            searchPathImpl = new RelayCommand(executeSearchPath);
            initCalculsOMImpl = new RelayCommand(executeInitCalculsOM);
            useMopac2012 = Properties.Settings.Default.Moteur == MOTEUR.MOPAC2012;
            cheminMopac2012 = Properties.Settings.Default.CheminMopac;
            methodeMopacDefaut = Properties.Settings.Default.MethodeMopacDefaut;
            offsetMopac = Properties.Settings.Default.OffsetMopacDefaut;
            forceFieldDefaut = Properties.Settings.Default.ForceFieldDefaut;
            listeMethodesMopac = new StringCollection() { "AM1", "PM3", "PM7" };
            listeMethodesMM = new StringCollection() { "MMFF94", "Ghemical" };
            colorPlus = Properties.Settings.Default.MopacColorPlus;
            colorMoins = Properties.Settings.Default.MopacColorMoins;
        }

        /// <summary>
        /// The search starts from the current path and filters on ".exe". A blank result, for
        /// example after a cancelled search, leaves the path unchanged.
        /// </summary>
        private void executeSearchPath()
        {
            string path = FileUtil.SearchFilePath(CheminMopac2012, ".exe");
            if (!string.IsNullOrWhiteSpace(path))
            {
                CheminMopac2012 = path;
            }
        }

        /// <summary>
        /// Uses the public setters, so each default is saved and, except for the colours, copied
        /// into Global. The Mopac path is read from the setting's declared DefaultValue, which is
        /// cast to string.
        /// </summary>
        private void executeInitCalculsOM()
        {
            UseMopac2012 = true;
            CheminMopac2012 = (string)Properties.Settings.Default.Properties["CheminMopac"].DefaultValue;
            MethodeMopacDefaut = "PM7";
            OffsetMopac = 5;
            ForceFieldDefaut = "MMFF94";
            ColorPlus = Colors.Yellow;
            ColorMoins = Colors.Purple;
        }

        private bool useMopac2012;
        /// <summary>
        /// False selects OpenBabel; Global.Moteur is refreshed from the saved setting.
        /// </summary>
        public bool UseMopac2012
        {
            get
            {
                return useMopac2012;
            }
            set
            {
                useMopac2012 = value;
                Properties.Settings.Default.Moteur = (useMopac2012) ? MOTEUR.MOPAC2012 : MOTEUR.OpenBabel;
                Properties.Settings.Default.Save();
                Global.Moteur = Properties.Settings.Default.Moteur;
                RaisePropertyChanged("UseMopac2012");
            }
        }
        private string cheminMopac2012;
        /// <summary>
        /// Same write-through pattern: field, then setting, then immediate save, then Global
        /// refreshed from the saved value.
        /// </summary>
        public string CheminMopac2012
        {
            get { return cheminMopac2012; }
            set
            {
                cheminMopac2012 = value;
                Properties.Settings.Default.CheminMopac = cheminMopac2012;
                Properties.Settings.Default.Save();
                Global.CheminMopac2012 = Properties.Settings.Default.CheminMopac;
                RaisePropertyChanged("CheminMopac2012");
            }
        }

        private string methodeMopacDefaut;
        /// <summary>
        /// No check is made against ListeMethodesMopac, so any string is stored.
        /// </summary>
        public string MethodeMopacDefaut
        {
            get
            {
                return methodeMopacDefaut;
            }
            set
            {
                methodeMopacDefaut = value;
                Properties.Settings.Default.MethodeMopacDefaut = methodeMopacDefaut;
                Properties.Settings.Default.Save();
                Global.MethodeMopacDefaut = Properties.Settings.Default.MethodeMopacDefaut;
                RaisePropertyChanged("MethodeMopacDefaut");
            }
        }

        private int offsetMopac;
        /// <summary>
        /// No range check: any int is saved and published to Global.OffsetMopacDefaut.
        /// </summary>
        public int OffsetMopac
        {
            get
            {
                return offsetMopac;
            }
            set
            {
                offsetMopac = value;
                Properties.Settings.Default.OffsetMopacDefaut = offsetMopac;
                Properties.Settings.Default.Save();
                Global.OffsetMopacDefaut = Properties.Settings.Default.OffsetMopacDefaut;
                RaisePropertyChanged("OffsetMopac");
            }
        }

        private string forceFieldDefaut;
        /// <summary>
        /// As with the Mopac method, no check is made against ListeMethodesMM.
        /// </summary>
        public string ForceFieldDefaut
        {
            get
            {
                return forceFieldDefaut;
            }
            set
            {
                forceFieldDefaut = value;
                Properties.Settings.Default.ForceFieldDefaut = forceFieldDefaut;
                Properties.Settings.Default.Save();
                Global.ForceFieldDefaut = Properties.Settings.Default.ForceFieldDefaut;
                RaisePropertyChanged("ForceFieldDefaut");
            }
        }

        private StringCollection listeMethodesMopac;
        /// <summary>
        /// Not persisted; the list is rebuilt each time the view model is constructed.
        /// </summary>
        public StringCollection ListeMethodesMopac
        {
            get
            {
                return listeMethodesMopac;
            }
            set
            {
                listeMethodesMopac = value;
                RaisePropertyChanged("ListeMethodesMopac");
            }
        }

        private StringCollection listeMethodesMM;
        public StringCollection ListeMethodesMM
        {
            get
            {
                return listeMethodesMM;
            }
            set
            {
                listeMethodesMM = value;
                RaisePropertyChanged("ListeMethodesMM");
            }
        }

        private Color colorPlus;
        /// <summary>
        /// Saved to the settings, but unlike the other calculation settings it is not copied into
        /// Global.
        /// </summary>
        public Color ColorPlus
        {
            get
            {
                return colorPlus;
            }
            set
            {
                colorPlus = value;
                Properties.Settings.Default.MopacColorPlus = colorPlus;
                Properties.Settings.Default.Save();
                RaisePropertyChanged("ColorPlus");
            }
        }

        private Color colorMoins;
        public Color ColorMoins
        {
            get
            {
                return colorMoins;
            }
            set
            {
                colorMoins = value;
                Properties.Settings.Default.MopacColorMoins = colorMoins;
                Properties.Settings.Default.Save();
                RaisePropertyChanged("ColorMoins");
            }
        }

        #endregion
    }
}

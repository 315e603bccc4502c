/*
 * Loads a kinetic reaction entry from the library, a file or a caller, prepares a
 * CinetiqueReaction simulation from it, and exposes temperature, catalyst, up to four initial
 * concentrations, duration and plot treatment as bound properties. UpdateSimulation is the central
 * path: it raises the inherited bloc flag, copies values out of the simulation into the
 * properties, clears the flag and runs Simuler(true). While bloc is clear, editing a parameter
 * pushes the value into the simulation and re-simulates through Simuler(false), which keeps the
 * chosen treatment and re-applies a user function. Dialogs are requested through MVVM Light
 * messages rather than opened here.
 */
using System;
using System.Linq;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;

using Cinetique;
using Simulation;
using EvroZa;
using Microsoft.Win32;
using JalteNex;

namespace ChimPackPro.ViewModel
{
    public class PageCinetiqueViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Index (0 to 3) of the first solvent species among the first four, or 1000 when there is
        /// none; the C1..C4 slots use it to skip that species. Example: a solvent at 1 maps the
        /// slots to species 0, 2, 3, 4, while 1000 maps them to 0, 1, 2, 3.
        /// </summary>
        int debutOffset;
        bool canModifTemperature;
        double temperature;

        /// <summary>
        /// Catalyst state: whether the entry is catalysed, the catalyst's display name, and its
        /// initial concentration.
        /// </summary>
        bool useCat;
        string catStr;
        double cat;

        /// <summary>
        /// Visibility of the concentration slots; UpdateSimulation always turns on slots 1 and 2.
        /// </summary>
        bool useC1;
        bool useC2;
        bool useC3;
        bool useC4;

        string c1Str;
        string c2Str;
        string c3Str;
        string c4Str;

        double c1;
        double c2;
        double c3;
        double c4;

        string reactionString;
        string labelDuree;
        double tempsMax;
        double incrementTemps;

        /// <summary>
        /// Selected plot treatment, read and written by the Is* properties: 0 none, 1 ln, 2
        /// inverse, 3 derivative, 4 Guggenheim, 5 user function.
        /// </summary>
        int choix;
        /// <summary>
        /// Interval handed to the Guggenheim treatment as text.
        /// </summary>
        double deltaT;
        /// <summary>
        /// Entry under study. It stays null until a list pick, Load or UpdateSimulation(ce) sets
        /// it, and Save and UpdateBibliotheque need it set.
        /// </summary>
        public CinetiqueEntry CinetiqueEntry { get; set; }

        public PageCinetiqueViewModel()
            : base("TableCinetique")
        {
            //Initialisation de la page simulation... la simulation est bidon ici... 
            //seul l'actualisationn commandé la rendra fonctionnelle (lors du chargement)
            bloc = true;
            GrapheIdentifier = "CinetiqueGraphe";
            // Default axes before any reaction is loaded: time from 0 to 60 s, concentration from
            // 0 to 1 mol/L.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Etude d'une cinétique",
                                          "Temps (s)", new EchelleParam(0, 60),
                                          "Concentration (mol/L)", new EchelleParam(0d, 1d));
            CinetiqueEntry = null;
            SimulationGraphe = new CinetiqueReaction();
            // The temperature field is set directly, not through the property, so SetTemperature
            // is not called on the empty reaction.
            temperature = 25d;
            debutOffset = 1000;
            bloc = false;
            reactionString = "Réaction étudiée ?";
            LabelDuree = "Durée (s) = ";
            IncrementTemps = 1d;
            // IsG applies the no-treatment mode. DeltaT is then set while choix is 0, so no
            // Guggenheim treatment runs.
            IsG = true;
            DeltaT = 1d;
        }

        /// <summary>
        /// Copies the reaction and exercise lists from the database into the shared list holder,
        /// and registers the two folder names shown in the library tree.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeCinetiqueFormelle = DataBase.ChimPackDB.ListeCinetiqueFormelle;
            ListeHelper.ListeCinetiqueExperimentale = DataBase.ChimPackDB.ListeCinetiqueExperimentale;

            ListeDossiers.Add("Cinétique formelle");
            ListeDossiers.Add("Etude expérimentale");
           
            ListeHelper.ListeExerciceCinetiqueFormelle = DataBase.ChimPackDB.ListeExerciceCinetiqueFormelle;
            ListeHelper.ListeExerciceCinetiqueExperimentale = DataBase.ChimPackDB.ListeExerciceCinetiqueExperimentale;
            ListeHelper.ListeExerciceCinetiqueCollection = DataBase.ChimPackDB.ListeExerciceCinetiqueCollection;
        }

        protected override void ExecuteShowEditeur()
        {
            // Sends a dialog code on the default MVVM Light messenger with this view model as
            // sender; whatever is registered for GenericMessage<DlogMessage> reacts to it. The
            // four methods below do the same with other dialog codes.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>>(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurCinetique));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>>(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCinetiqueBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>>(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCinetiqueFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>>(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCinetiqueBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>>(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCinetiqueFichier));
        }

        /// <summary>
        /// Refreshes only the exercise list of the named folder from the database; a null or
        /// unknown folder changes nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            if (dossier != null)
            {
                switch (dossier)
                {
                    // Exercises know a third folder, Collection, which UpdateBibliotheque does not
                    // handle itself.
                    case "Cinétique formelle": ListeHelper.ListeExerciceCinetiqueFormelle = DataBase.ChimPackDB.ListeExerciceCinetiqueFormelle;
                        break;
                    case "Etude expérimentale": ListeHelper.ListeExerciceCinetiqueExperimentale = DataBase.ChimPackDB.ListeExerciceCinetiqueExperimentale;
                        break;
                    case "Collection": ListeHelper.ListeExerciceCinetiqueCollection = DataBase.ChimPackDB.ListeExerciceCinetiqueCollection;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the current entry in the library under the given folder and title, but only when
        /// PrepareToSave succeeds; otherwise nothing is added or refreshed.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            //On lance d'abord la simulation... et si tout est en ordre on l'enregistre aussi en bibliotheque!
            if (CinetiqueEntry.PrepareToSave())
            {
                CinetiqueEntry.Dossier = dossier;
                CinetiqueEntry.Titre = name;
                DataBase.ChimPackDB.Add(CinetiqueEntry);
                if (dossier != null)
                {
                    switch (dossier)
                    {
                        case "Cinétique formelle": ListeHelper.ListeCinetiqueFormelle = DataBase.ChimPackDB.ListeCinetiqueFormelle;
                            break;
                        case "Etude expérimentale": ListeHelper.ListeCinetiqueExperimentale = DataBase.ChimPackDB.ListeCinetiqueExperimentale;
                            break;
                        default:
                            // Any folder other than the two kinetics folders, as well as a null
                            // folder, is left to the base class.
                            base.UpdateBibliotheque(dossier, name);
                            break;
                    }
                }
                else
                {
                    base.UpdateBibliotheque(dossier, name);
                }
            }
        }

        /// <summary>
        /// Writes the file only when PrepareToSave succeeds; on failure the file is untouched and
        /// nothing is reported here.
        /// </summary>
        public override void Save(string fileName)
        {
            if (CinetiqueEntry.PrepareToSave())
            {
                CinetiqueEntry.Save(CinetiqueEntry, fileName);
            }
        }

        /// <summary>
        /// Takes the entry from the first tuple item. When that item is null, the current entry and
        /// simulation stay as they were.
        /// </summary>
        public override void Load(string fileName)
        {
            var tuple = CinetiqueEntry.Load(fileName);
            if (tuple.Item1 != null)
            {
                CinetiqueEntry = tuple.Item1;
                UpdateSimulation();
            }
        }

        /// <summary>
        /// Works as a one-shot command. A non-null pick loads the named database entry and rebuilds
        /// the simulation; the selection is then cleared and announced, so the list shows no
        /// selection and picking the same name fires again.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value; //stockage en mémoire de l'objet sélectionné!!!!!!!!!
                if (value != null)
                {
                    // The selected value must be the entry name as a string; any other type makes
                    // the cast throw.
                    CinetiqueEntry = new CinetiqueEntry(DataBase.ChimPackDB.CinetiqueByName((string)value));
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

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
        /// Value in degrees Celsius. While bloc is set, only the field changes. Otherwise the
        /// simulation must accept the value first; on refusal the field keeps its old value and the
        /// change notice makes the bound control show it again.
        /// </summary>
        public double Temperature
        {
            get { return temperature; }
            set
            {
                // Unlike Cat, C1..C4 and TempsMax, no GoodInitialisation check is made here.
                if (bloc)
                {
                    temperature = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetTemperature(value, UNITE_TEMPERATURE.celcius))
                {
                    temperature = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("Temperature");
            }
        }

        public bool UseCat
        {
            get { return useCat; }
            set
            {
                useCat = value;
                RaisePropertyChanged("UseCat");
            }
        }

        public string CatStr
        {
            get { return catStr; }
            set
            {
                catStr = value;
                RaisePropertyChanged("CatStr");
            }
        }

        /// <summary>
        /// Follows the Temperature scheme, but the value is also only stored while
        /// GoodInitialisation is false, so an unprepared reaction raises no message box.
        /// </summary>
        public double Cat
        {
            get { return cat; }
            set
            {
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    cat = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetCatalyseurConcentrationInitiale(value))
                {
                    cat = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("Cat");
            }
        }


        public bool UseC1
        {
            get { return useC1; }
            set
            {
                useC1 = value;
                RaisePropertyChanged("UseC1");
            }
        }

        public bool UseC2
        {
            get { return useC2; }
            set
            {
                useC2 = value;
                RaisePropertyChanged("UseC2");
            }
        }

        public bool UseC3
        {
            get { return useC3; }
            set
            {
                useC3 = value;
                RaisePropertyChanged("UseC3");
            }
        }

        public bool UseC4
        {
            get { return useC4; }
            set
            {
                useC4 = value;
                RaisePropertyChanged("UseC4");
            }
        }

        public string C1Str
        {
            get { return c1Str; }
            set
            {
                c1Str = value;
                RaisePropertyChanged("C1Str");
            }
        }
        public string C2Str
        {
            get { return c2Str; }
            set
            {
                c2Str = value;
                RaisePropertyChanged("C2Str");
            }
        }
        public string C3Str
        {
            get { return c3Str; }
            set
            {
                c3Str = value;
                RaisePropertyChanged("C3Str");
            }
        }
        public string C4Str
        {
            get { return c4Str; }
            set
            {
                c4Str = value;
                RaisePropertyChanged("C4Str");
            }
        }

        /// <summary>
        /// Slot 1 holds species 0, unless the solvent is species 0 (debutOffset 0); then it holds
        /// species 1.
        /// </summary>
        public double C1
        {
            get { return c1; }
            set
            {
                // C1..C4 share one pattern: store only while blocked or uninitialised, otherwise
                // push to the species the slot shows (the solvent skipped, as in UpdateSimulation)
                // and re-simulate with the current plot mode kept (Simuler(false)).
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    c1 = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetEspeceConcentrationInitiale(debutOffset > 0 ? 0 : 1, value))
                {
                    c1 = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("C1");

            }
        }
        /// <summary>
        /// Slot 2 holds species 2 when the solvent is species 0 or 1, else species 1. Example: with
        /// no solvent (1000) it is species 1.
        /// </summary>
        public double C2
        {
            get { return c2; }
            set
            {
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    c2 = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetEspeceConcentrationInitiale(debutOffset <= 1 ? 2 : 1, value))
                {
                    c2 = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("C2");
            }
        }
        /// <summary>
        /// Slot 3 holds species 3 when the solvent index is 0 to 2, else species 2.
        /// </summary>
        public double C3
        {
            get { return c3; }
            set
            {
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    c3 = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetEspeceConcentrationInitiale(debutOffset <= 2 ? 3 : 2, value))
                {
                    c3 = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("C3");
            }
        }
        /// <summary>
        /// Slot 4 holds species 4 when the solvent is among the first four species, else species 3.
        /// </summary>
        public double C4
        {
            get { return c4; }
            set
            {
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    c4 = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetEspeceConcentrationInitiale(debutOffset <= 3 ? 4 : 3, value))
                {
                    c4 = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("C4");
            }
        }
        public string ReactionString
        {
            get { return reactionString; }
            set
            {
                reactionString = value;
                RaisePropertyChanged("ReactionString");
            }
        }

        public string LabelDuree
        {
            get { return labelDuree; }
            set
            {
                labelDuree = value;
                RaisePropertyChanged("LabelDuree");
            }
        }

        /// <summary>
        /// Duration in the reaction's own time unit, whose symbol LabelDuree shows; follows the
        /// same store-or-push scheme as C1.
        /// </summary>
        public double TempsMax
        {
            get { return tempsMax; }
            set
            {
                if (bloc || ((SimulationGraphe as CinetiqueReaction).GoodInitialisation == false))
                {
                    tempsMax = value;
                }
                else if ((SimulationGraphe as CinetiqueReaction).SetTempsMax(value))
                {
                    tempsMax = value;
                    Simuler(false);
                }
                else
                {
                    MessageBox.Show("Erreur dans la SimulationGraphe");
                }

                RaisePropertyChanged("TempsMax");
            }
        }

        /// <summary>
        /// Only stored: nothing here sends it to the simulation. UpdateSimulation sets it to a
        /// tenth of TempsMax.
        /// </summary>
        public double IncrementTemps
        {
            get { return incrementTemps; }
            set
            {
                incrementTemps = value;
                RaisePropertyChanged("IncrementTemps");
            }
        }

        /// <summary>
        /// Radio group over choix. Setting true selects the mode and applies its treatment at once;
        /// setting false changes nothing beyond the notice.
        /// </summary>
        public bool IsG
        {
            get { return choix == 0; }
            set
            {
                if (value == true)
                {
                    choix = 0;
                    Traitement(TRAITEMENT.AUCUN);
                }
                RaisePropertyChanged("IsG");
            }
        }

        public bool IsLn
        {
            get { return choix == 1; }
            set
            {
                if (value == true)
                {
                    choix = 1;
                    Traitement(TRAITEMENT.LN);
                }
                RaisePropertyChanged("IsLn");
            }
        }

        public bool IsInverse
        {
            get { return choix == 2; }
            set
            {
                if (value == true)
                {
                    choix = 2;
                    Traitement(TRAITEMENT.INVERSE);
                }
                RaisePropertyChanged("IsInverse");
            }
        }

        public bool IsDerive
        {
            get { return choix == 3; }
            set
            {
                if (value == true)
                {
                    choix = 3;
                    Traitement(TRAITEMENT.DERIVE);
                }
                RaisePropertyChanged("IsDerive");
            }
        }

        public bool IsGuggenheim
        {
            get { return choix == 4; }
            set
            {
                if (value == true)
                {
                    choix = 4;
                    // Guggenheim receives the interval twice as text, on the main (Y) axis.
                    Traitement(TRAITEMENT.GUGGENHEIM, FLAG_AXE.Y, DeltaT.ToString(), DeltaT.ToString());
                }
                RaisePropertyChanged("IsGuggenheim");
            }
        }
        /// <summary>
        /// Only records the choice. The function is applied by ExecuteValiderFonction, so the curve
        /// is not redrawn until that runs.
        /// </summary>
        public bool IsFonction
        {
            get { return choix == 5; }
            set
            {
                if (value == true)
                {
                    choix = 5;
                }
                RaisePropertyChanged("IsFonction");
            }
        }

        /// <summary>
        /// A new interval re-runs the Guggenheim treatment only while that mode (choix 4) is
        /// selected; otherwise it is just kept for later.
        /// </summary>
        public double DeltaT
        {
            get { return deltaT; }
            set
            {
                deltaT = value;
                if (choix == 4)
                {
                    Traitement(TRAITEMENT.GUGGENHEIM, FLAG_AXE.Y, DeltaT.ToString(), DeltaT.ToString());
                }
                RaisePropertyChanged("DeltaT");
            }
        }


        /// <summary>
        /// Acts only in function mode with a non-empty formula. The typed formula is kept in
        /// formuleOrigine; in a copy, every G0 and Gfin is replaced by the simulation's initial and
        /// final values, formatted by ToString in the current culture. Example: with GrandeurInfini
        /// 0.2, "ln(G-Gfin)" becomes "ln(G-0.2)". Both texts then go to Traitement.
        /// </summary>
        protected override void ExecuteValiderFonction()
        {
            if(choix == 5) //fonction
            {
                if (!string.IsNullOrEmpty(Fonction))
                {
                    formuleOrigine = Fonction;

                    string f = Fonction;
                    if (f.Contains("G0"))
                    {
                        f = f.Replace("G0", (SimulationGraphe as CinetiqueReaction).GrandeurInitiale.ToString());
                    }

                    if (f.Contains("Gfin"))
                    {
                        f = f.Replace("Gfin", (SimulationGraphe as CinetiqueReaction).GrandeurInfini.ToString());
                    }

                    Traitement(TRAITEMENT.FONCTION, FLAG_AXE.Y, formuleOrigine, f);
                }
            }
        }

        /// <summary>
        /// With andUpdateDefaut true, as on a fresh load, the plot mode is reset to none before the
        /// base run. With false, as after a parameter edit, the mode is kept and a user function is
        /// re-applied to the new curve. The base result is returned unchanged.
        /// </summary>
        public override Tuple<bool, string> Simuler(bool andUpdateDefaut)
        {
            if (andUpdateDefaut)
            {
                IsG = true;
            }

            var error = base.Simuler(andUpdateDefaut); //reste dans le même état choix 

            if (!andUpdateDefaut)
            {
                ExecuteValiderFonction();
            }
            return error;
        }

        /// <summary>
        /// Builds a new CinetiqueEntry from the given one through its constructor, then rebuilds
        /// the page from it.
        /// </summary>
        public void UpdateSimulation(CinetiqueEntry ce)
        {
            CinetiqueEntry = new CinetiqueEntry(ce);
            UpdateSimulation();
        }

        /// <summary>
        /// The order matters. PrepareWith must run before any simulation value is read, and bloc
        /// must be set before the properties are assigned; otherwise each setter would push its
        /// value back and re-simulate.
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();

            (SimulationGraphe as CinetiqueReaction).PrepareWith(CinetiqueEntry);

            // From here on, setters only store values.
            bloc = true;

            Titre = string.IsNullOrEmpty(CinetiqueEntry.Titre) ? "Etude cinétique" : CinetiqueEntry.Titre;
            Dossier = string.IsNullOrEmpty(CinetiqueEntry.Dossier) ? "Personnel" : CinetiqueEntry.Dossier;

            Enonce = CinetiqueEntry.EnonceExercice;
            Reponse = CinetiqueEntry.ReponseExercice;

            // TInitiale is converted with K2C to Celsius, the unit the Temperature setter passes
            // to SetTemperature.
            Temperature = UniteTemperatureUtil.K2C((SimulationGraphe as CinetiqueReaction).TInitiale);
            // The temperature can be edited only when the simulation reports PossedeEA.
            CanModifTemperature = (SimulationGraphe as CinetiqueReaction).PossedeEA;

            LabelDuree = "Durée (" + UniteTempsUtil.ToSymbol((SimulationGraphe as CinetiqueReaction).UniteTemps) + ") =";
            TempsMax = (SimulationGraphe as CinetiqueReaction).TempsMax;
            // Example: a TempsMax of 600 gives an increment of 60.
            IncrementTemps = TempsMax / 10d;

            UseCat = CinetiqueEntry.Catalyse;
            CatStr = CinetiqueEntry.Catalyseur;

            Cat = (SimulationGraphe as CinetiqueReaction).GetCatalyseurConcentrationInitiale();

            int nbEspece = (SimulationGraphe as CinetiqueReaction).NbEspeces;
            // Finds the first solvent among species 0 to 3 and removes it from the count. Example:
            // four species with the solvent at 1 give nbEspece 3 and debutOffset 1, so the slots
            // map to species 0, 2, 3, 4 and slot 4 is hidden.
            debutOffset = 1000;

            if ((SimulationGraphe as CinetiqueReaction).IsEspeceSolvant(0))
            {
                debutOffset = 0;
                nbEspece--;
            }
            else if ((SimulationGraphe as CinetiqueReaction).IsEspeceSolvant(1))
            {
                debutOffset = 1;
                nbEspece--;
            }
            else if ((SimulationGraphe as CinetiqueReaction).IsEspeceSolvant(2))
            {
                debutOffset = 2;
                nbEspece--;
            }
            else if ((SimulationGraphe as CinetiqueReaction).IsEspeceSolvant(3))
            {
                debutOffset = 3;
                nbEspece--;
            }

            // Slots 3 and 4 are shown only when enough non-solvent species remain.
            UseC1 = true;
            UseC2 = true;
            UseC3 = (nbEspece >= 3);
            UseC4 = (nbEspece >= 4);

            C1Str = (SimulationGraphe as CinetiqueReaction).GetEspeceName(debutOffset > 0 ? 0 : 1);
            C2Str = (SimulationGraphe as CinetiqueReaction).GetEspeceName(debutOffset <= 1 ? 2 : 1);
            C3Str = (SimulationGraphe as CinetiqueReaction).GetEspeceName(debutOffset <= 2 ? 3 : 2);
            C4Str = (SimulationGraphe as CinetiqueReaction).GetEspeceName(debutOffset <= 3 ? 4 : 3);

            // These run while bloc is still set, so they only store the simulation's values.
            C1 = (SimulationGraphe as CinetiqueReaction).GetEspeceConcentrationInitiale(debutOffset > 0 ? 0 : 1);
            C2 = (SimulationGraphe as CinetiqueReaction).GetEspeceConcentrationInitiale(debutOffset <= 1 ? 2 : 1);
            C3 = (SimulationGraphe as CinetiqueReaction).GetEspeceConcentrationInitiale(debutOffset <= 2 ? 3 : 2);
            C4 = (SimulationGraphe as CinetiqueReaction).GetEspeceConcentrationInitiale(debutOffset <= 3 ? 4 : 3);

            // From here on, edits reach the simulation again.
            bloc = false;

            ExecuteEffacerMemoire();
            FlagExercice = false;

            ReactionString = "Réaction : " + CinetiqueEntry.EquationReaction;

            // The first run uses the defaults, so the plot mode is reset to none.
            Simuler(true);
        }

    }
}

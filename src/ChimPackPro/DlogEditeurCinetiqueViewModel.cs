/*
 * Backs a dialog that edits one CinetiqueEntry. Most entry-backed properties read and write a
 * private working copy, set Modif and raise PropertyChanged, while an EquationReaction parsed from
 * the entry's text drives validation. Validation runs in order: the reaction equation is parsed
 * first, which fills the species lists; LoiVitesse is then checked against that same parsed
 * equation; when Grandeur is DOSAGE, the separate ReactionDosage equation is matched by species
 * name against it. Loading an entry through the CinetiqueEntry setter copies it, keeps another
 * copy in _reserve for restaure, reruns both validations without resetting saved data, and
 * re-derives the display flags. Per-species GrandeurMolaire values travel through the MVVM Light
 * Messenger: prepareDataGrid sends table and cell messages, grandeurMolaireChanged writes incoming
 * cell values back into the parsed species, and CollectData copies them into the entry.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using Cinetique;
using Simulation;
using ChimPackPro.DataBase;

using Composants;

using JalteNex;

#endregion

namespace   ChimPackPro
{
    /// <summary>
    /// Classe DlogEditeurCinetiqueViewModel
    /// </summary>
    public class DlogEditeurCinetiqueViewModel : DlogBaseViewModel
    {
        #region Variables locales
        //
        // Paramètres de la cinétique
        private CinetiqueEntry cinetiqueEntry;
        //
        //
        //
        private EquationReaction equationReaction;
        //
        //
        //
        private object selectedItem;
        //
        //
        //
        private RelayCommand doInitialiseImpl;
        //
        //
        //
        private RelayCommand ajouterBibliothequeImpl;
        //
        //
        //
        public StringCollection DossiersAUpdater;         // Pour stocker les dossiers à mettre à jour lors de l'ajout bibliothéque
        //
        //
        //
        private RelayCommand doValidationEquationReactionImpl;
        //
        //
        //
        private RelayCommand doValidationLoiVitesseImpl;
        //
        //
        //
        private RelayCommand doValidationReactionDosageImpl;
        //
        // Pour la sélection des unités de temps
        public List<ComboBoxItemTemps> comboUnitesTemps;
        //
        // Pour la base de données
        private StringCollection listeCinetiqueFormelle;
        private StringCollection listeEtudeExperimentale;
        private StringCollection listePersonnel;
        //
        //
        //
        private bool flagValidationReaction;
        /// <summary>
        /// Cleared by the EquationReaction and LoiVitesse setters and recomputed only by
        /// doValidationLoiVitesse, whose final value comes from EquationReaction.PrepareWith.
        /// </summary>
        private bool flagValidationLoiVitesse;
        //
        //
        //
        private bool flagUseEspece;
        //
        //
        //
        private List<ComboBoxItemEspece> comboEspeces;
        //
        //
        //
        public List<ComboBoxItemGrandeur> comboGrandeurs;
        //
        //
        //
        private bool flagUseDataGrid;
        //
        //
        //
        private bool flagValidationReactionDosage;
        /// <summary>
        /// True only while Grandeur is GRANDEUR.DOSAGE; the Grandeur setter sets it, and loadData
        /// uses it to decide whether ReactionDosage is revalidated.
        /// </summary>
        private bool flagUseReactionDosage;
        /// <summary>
        /// Candidates for ReactifTitrant: species with a negative stoichiometric number in the
        /// ReactionDosage equation, other than EspeceDosee; each ComboBoxItemIndice is a position
        /// in that equation, not in the main reaction.
        /// </summary>
        private List<ComboBoxItemEspece> comboEspeceDosantes;
        //
        //
        //
        private bool flagUseCalorimetrie;
        #endregion

        #region Propriétés associées à l'édition
        //
        //
        public StringCollection ListeCinetiqueFormelle {
            get { return listeCinetiqueFormelle; }
            set { listeCinetiqueFormelle = value; RaisePropertyChanged("ListeCinetiqueFormelle"); }
        }
        //
        //
        public StringCollection ListeEtudeExperimentale {
            get { return listeEtudeExperimentale; }
            set { listeEtudeExperimentale = value; RaisePropertyChanged("ListeEtudeExperimentale"); }
        }
        //
        //
        public StringCollection ListePersonnel {
            get { return listePersonnel; }
            set { listePersonnel = value; RaisePropertyChanged("ListePersonnel"); }
        }
        #endregion

        #region CONSTRUCTEURS - DESTRUCTEUR - PREPARATION
        //
        // CONSTRUCTEURS
        //
        public DlogEditeurCinetiqueViewModel()
        {
            // cinetiqueEntry must be non-null before prepare runs, because doInitialise reads its
            // Phase to build the Grandeur list before replacing it with a blank entry.
            if (cinetiqueEntry == null) {
                cinetiqueEntry = new CinetiqueEntry();
            }
            prepare();
        }
        //
        //
        //
        public DlogEditeurCinetiqueViewModel(CinetiqueEntry ce)
        {
            // This copy only has to exist while prepare runs; doInitialise swaps it for a blank
            // entry, and the setter call below loads ce again, copying it, filling _reserve and
            // clearing Modif.
            cinetiqueEntry = new CinetiqueEntry(ce);
            prepare();
            // This setter runs loadData, whose doValidationLoiVitesse call sets CanClose to true,
            // so a dialog built from an entry starts closable, while one built empty keeps the
            // false set at the end of prepare.
            CinetiqueEntry = ce;
        }

        /// <summary>
        /// Shared setup for both constructors: the lists, commands and messenger registration are
        /// created before doInitialise, whose loadData raises notifications for all of them.
        /// </summary>
        private void prepare()
        {
            //
            // Pour la référence à l'aide en ligne
            //
            HelpKeyWord                 = "Dialogue : éditer une cinétique";            

            // Initialisation des listes
            //
            comboUnitesTemps            = UniteTempsUtil.ComboBoxUnitesTemps ();
            //
            listeCinetiqueFormelle      = ChimPackDB.ListeCinetiqueFormelle;
            listeEtudeExperimentale     = ChimPackDB.ListeCinetiqueExperimentale;
            //
            // Dossiers à mettre ajour
            //
            DossiersAUpdater            = new StringCollection();
            //
            // Commandes
            //
            doInitialiseImpl            = new RelayCommand(doInitialise);
            // Enabled while the CinetiqueEntry getter returns an entry; executing it sends that
            // entry out in a message.
            ajouterBibliothequeImpl     = new RelayCommand(ExecuteAjouterBibliotheque, () =>
                                          {
                                              return (CinetiqueEntry != null);
                                          });
            //
            doValidationEquationReactionImpl    = new RelayCommand(doValidationEquationReaction);
            // Stays disabled until the equation has been validated, because LoiVitesse is parsed
            // into the same equationReaction that the equation check fills.
            doValidationLoiVitesseImpl          = new RelayCommand(doValidationLoiVitesse, () => { return FlagValidationReaction; });
            //
            doValidationReactionDosageImpl      = new RelayCommand(doValidationReactionDosage);
            //
            // Pour récupérer les grandeurs molaires depuis la grille
            //
            Messenger.Default.Register<GenericMessage<ADCelluleInfo>>(this, grandeurMolaireChanged);
            //
            //
            //
            doInitialise();
            // Must come after doInitialise, because its loadData calls doValidationLoiVitesse,
            // which sets CanClose to true.
            CanClose                    = false;
        }
        #endregion

        #region COMMANDES
        //
        //
        //
        public System.Windows.Input.ICommand Initialise {
            get { return doInitialiseImpl; }
        }
        //
        //
        //
        public System.Windows.Input.ICommand AjouterBibliotheque {
            get { return ajouterBibliothequeImpl; }
        }
        //
        //
        //
        public System.Windows.Input.ICommand ValidationEquationReaction {
            get { return doValidationEquationReactionImpl; }
        }
        //
        //
        //
        public System.Windows.Input.ICommand ValidationLoiVitesse {
            get { return doValidationLoiVitesseImpl; }
        }
        //
        //
        //
        public System.Windows.Input.ICommand ValidationReactionDosage {
            get { return doValidationReactionDosageImpl; }
        }
        #endregion

        #region Méthodes exécutées
        //
        //
        //
        private void ExecuteAjouterBibliotheque()
        {
            // "Bibliotheque_dlog" is passed as the message's Target, and the content is the
            // reference held in cinetiqueEntry, not a copy.
            Messenger.Default.Send<GenericMessage<CinetiqueEntry>>(new GenericMessage<CinetiqueEntry>(this, "Bibliotheque_dlog", CinetiqueEntry));
        }
        //
        //
        //
        public void UpdateBibliotheque(string dossier)
        {
            // StringCollection.Contains uses exact, case-sensitive string equality, so each folder
            // is stored once, but names that differ only in case are stored separately.
            if (!DossiersAUpdater.Contains(dossier)) {
                DossiersAUpdater.Add(dossier);
            }
        }
        //
        //
        //
        public void doInitialise()
        {
            //
            //
            //
            equationReaction                = new EquationReaction();
            //
            //
            //
            comboGrandeurs                  = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, true);
            //
            // Les espèces
            //
            comboEspeces                    = new List<ComboBoxItemEspece>();
            // Both lists start empty and non-null; doValidationReactionDosage later clears
            // comboEspeceDosantes in place and relies on it existing.
            comboEspeceDosantes             = new List<ComboBoxItemEspece>();
            //
            //
            //
            UseK2                           = false;
            // UseK2 and Grandeur write into the entry still held at this point, which the next
            // step replaces. The Grandeur setter also recomputes the display flags for ABSORBANCE
            // and, if that Grandeur uses the grid, sends a grid built from the empty
            // equationReaction.
            Grandeur                        = GRANDEUR.ABSORBANCE;
            //
            //
            //
            cinetiqueEntry                  = new CinetiqueEntry();
            //
            // Initialisation des données
            //
            loadData();
        }
        //
        //
        //
        public void doValidationEquationReaction()
        {
            // Command entry point: runs the check in initialising mode, so fresh default data
            // overwrite the entry's DataDef and GrandeursEspeceString.
            doValidationEquationReaction(true);
        }

        /// <summary>
        /// Parses the entry's equation text into equationReaction. On success it rebuilds the
        /// Grandeur list and the species list; with forInit false, as loadData calls it, the stored
        /// data are kept. On failure only the flag (and Modif, through its setter) changes here,
        /// and the previous species list stays.
        /// </summary>
        private void doValidationEquationReaction(bool forInit)
        {
            //
            // Vérification de la cohérence de l'équation bilan
            //
            equationReaction.SetEquation(cinetiqueEntry.EquationReaction);
            FlagValidationReaction      = (equationReaction.ErreurEquationReaction == ERREUR_EQUATION_REACTION.aucune);
            //
            if (FlagValidationReaction) {
                //
                // Re-creation des listes des espèces (pour la grandeur)
                //
                ComboGrandeurs          = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, false);
                //
                //
                //
                comboEspeces = new List<ComboBoxItemEspece>();
                //
                //
                //
                if (forInit) {
                    // Builds DataDef as the leading field "25" followed by one initial quantity
                    // per species, plus 0.01 when Catalyse is set, and GrandeursEspeceString as
                    // one "1" per species, all joined by '#'. For stoichiometric numbers -1, -2
                    // and +1 the quantities are 0.1, 0.2 and 0, so s is 25#0.1#0.2#0 (decimal
                    // separator from the current culture) and t is 1#1#1.
                    int id      = 0;
                    string s    = "25#";
                    string t    = "";
                    bool flag   = true;
                    foreach (EspeceReaction er in equationReaction.EspecesReaction) {
                        // A species with a positive stoichiometric number starts at 0; any other
                        // starts at 0.1 times the absolute value of its number, so -2 gives 0.2.
                        er.QuantiteInitiale = (er.NombreStoechiometrique > 0) ? 0.0 : -0.1 * er.NombreStoechiometrique;
                        // The '#' is added before every item except the first, so neither string
                        // ends with a separator.
                        if (flag) { flag = false; } else { s += "#"; t += "#"; }
                        s += (er.QuantiteInitiale.ToString());
                        t += "1";
                        ComboEspeces.Add(new ComboBoxItemEspece { ComboBoxItemIndice = id++, ComboBoxItemString = er.Name});
                    }
                    // The Catalyseur value is appended after all species, so it is always the last
                    // field of DataDef.
                    if (cinetiqueEntry.Catalyse) {
                        s += "#0.01";
                    }
                    cinetiqueEntry.DataDef      = s;
                    cinetiqueEntry.GrandeursEspeceString    = t;
                    //
                    //
                    //
                    RaisePropertyChanged("ComboEspeces");
                    // Resetting the index to 0 and Grandeur to ABSORBANCE reruns the Grandeur
                    // setter's flag logic, which can resend the grid for the newly parsed species.
                    IndiceEspece            = 0;
                    Grandeur                = GRANDEUR.ABSORBANCE;
                }
                else {
                    // Non-initialising path: only the species names are listed, and the loaded
                    // DataDef and GrandeursEspeceString stay untouched.
                    int id      = 0;
                    foreach (EspeceReaction er in equationReaction.EspecesReaction) {
                        ComboEspeces.Add(new ComboBoxItemEspece { ComboBoxItemIndice = id++, ComboBoxItemString = er.Name});
                    }
                    RaisePropertyChanged("ComboEspeces");
                }
            }
        }
        //
        //
        //
        public void doValidationLoiVitesse()
        {
            // Command entry point: validates in initialising mode, so UniteTemps and the K1/K2
            // fields are reset from the parsed law.
            doValidationLoiVitesse(true);
        }

        /// <summary>
        /// Parses LoiVitesse into equationReaction, passing Catalyseur only when Catalyse is set.
        /// With forInit it copies the parsed rate constants into K1/K2 and sets minutes as the time
        /// unit. The flag is then overwritten by PrepareWith on the entry, so its final value is
        /// that call's result, and CanClose becomes true whatever the outcome.
        /// </summary>
        public void doValidationLoiVitesse(bool forInit)
        {
            //
            equationReaction.SetLoiDeVitesse(cinetiqueEntry.LoiVitesse, (cinetiqueEntry.Catalyse) ? cinetiqueEntry.Catalyseur : "");
            FlagValidationLoiVitesse        = (equationReaction.ErreurLoiVitesse == ERREUR_LOI_VITESSE.OK);
            //
            if (FlagValidationLoiVitesse & forInit) {
                UniteTemps                  = UNITE_TEMPS.minute;
                // Relies on a successful parse yielding at least one rate constant; the first
                // supplies K1Name and its K0 value for K1.
                K1Name                      = equationReaction.ConstantesVitesse[0].Name;
                K1                          = equationReaction.ConstantesVitesse[0].K0;
                // K2 is used only when exactly two constants are parsed; any other count turns
                // UseK2 off.
                if (equationReaction.ConstantesVitesse.Count == 2) {
                    UseK2                   = true;
                    K2Name                  = equationReaction.ConstantesVitesse[1].Name;
                    K2                      = equationReaction.ConstantesVitesse[1].K0;
                }
                else {
                    UseK2                   = false;
                }
            }
            //
            // Et les ordres partiels
            //
            FlagValidationLoiVitesse        = equationReaction.PrepareWith(cinetiqueEntry);
            //
            if (forInit) {
                // Only initialising mode resets Grandeur, so loading an entry keeps its saved
                // GrandeurPhysique.
                Grandeur                    = GRANDEUR.ABSORBANCE;
            }
            CanClose                        = true;
        }
        //
        //
        //
        public void doValidationReactionDosage()
        {
            // A null or empty ReactionDosage only marks the dosage invalid, leaving the candidate
            // list and the GrandeurMolaire values untouched.
            if (String.IsNullOrEmpty(ReactionDosage)) {
                FlagValidationReactionDosage    = false;
                return;
            }
            //
            EquationReaction er             = new EquationReaction();
            // Parsed into its own EquationReaction so the main reaction's parse state is kept; the
            // two equations are linked only by species names.
            er.SetEquation(ReactionDosage);
            FlagValidationReactionDosage    = (er.ErreurEquationReaction == ERREUR_EQUATION_REACTION.aucune);
            //
            if (FlagValidationReactionDosage) {
                //
                // 1 - Recherche de l'espèce dosée
                //
                int idee                    = -1;
                //
                // Sélection de la première espèce du réactif titrant 
                //
                comboEspeceDosantes.Clear();
                // Every main-reaction species is reset to 0 before matching, even if the check
                // fails below; each matched species is then set to 1.0.
                foreach (EspeceReaction eqr in equationReaction.EspecesReaction) {
                    eqr.GrandeurMolaire     = 0.0;
                }
                // Scans the dosage equation for species that have a negative stoichiometric number
                // and whose name also occurs in the main reaction. For main A + B → C and dosage A
                // + T → P, with A and T negative, only A matches: idee becomes 0, A's
                // GrandeurMolaire becomes 1.0, and B and C stay 0.
                for (int j = 0; j < er.EspecesReaction.Count(); ++j) {
                    if (er.EspecesReaction[j].NombreStoechiometrique < 0.0) {
                        for (int ij = 0; ij < equationReaction.EspecesReaction.Count(); ++ij) {
                            if (er.EspecesReaction[j].Name == equationReaction.EspecesReaction[ij].Name) {
                                // When several species match, idee keeps the last one, while every
                                // matched main species still gets 1.0.
                                idee            = j;
                                equationReaction.EspecesReaction[ij].GrandeurMolaire = 1.0; // L'espèce dosée est considérée de concentration unité
                            }
                        }
                    }
                }
                //
                // L'espèce dosée est celle qui est à droite de l'équation
                //
                if (idee < 0.0) {
                    // No shared negative-coefficient species means EspeceDosee cannot be found, so
                    // the dosage equation is rejected.
                    FlagValidationReactionDosage    = false;
                }
                //
                if (FlagValidationReactionDosage) {
                    //
                    //
                    //
                    EspeceDosee             = er.EspecesReaction[idee].Name;
                    //
                    // 2 - Recherche des espèces de la réaction titrante 
                    //
                    for (int j = 0; j < er.EspecesReaction.Count(); ++j) {
                        // Every other negative-coefficient species of the dosage equation becomes
                        // a candidate; in the example above, T at index 1 is listed.
                        if (er.EspecesReaction[j].NombreStoechiometrique < 0.0 && j != idee) {
                            ComboEspeceDosantes.Add(new ComboBoxItemEspece { ComboBoxItemIndice = j, ComboBoxItemString = er.EspecesReaction[j].Name});
                        }
                    }
                    // With no candidate the method stops before ReactifTitrant is written, so the
                    // entry keeps its previous ReactifTitrant even though EspeceDosee has already
                    // been updated.
                    if (ComboEspeceDosantes.Count == 0) {
                        FlagValidationReactionDosage    = false;
                        return;
                    }
                    // Pour ne pas avoir un nom vide
                    ReactifTitrant          = ComboEspeceDosantes[0].ComboBoxItemString;
                }
            }
        }
        //
        //
        //
        protected override void restaure()
        {
            // Rolls back edits by reloading _reserve, the copy made when the entry was last
            // loaded. The setter copies it again, so later edits never reach _reserve itself.
            base.restaure();
            CinetiqueEntry                  = (CinetiqueEntry)_reserve;
        }
        #endregion
        
        #region Data
        /// <summary>
        /// Unlike most entry-backed setters here, this one does not set Modif.
        /// </summary>
        public string SimulationName {
            get { return cinetiqueEntry.Titre; }
            set { cinetiqueEntry.Titre = value; RaisePropertyChanged("SimulationName"); }
        }
        //
        //
        //
        public string EquationReaction {
            get { return cinetiqueEntry.EquationReaction; }
            // A new equation text clears both validation flags, because LoiVitesse is checked
            // against the parsed equation; the species lists stay until the next validation.
            set { cinetiqueEntry.EquationReaction = value; FlagValidationReaction = false; FlagValidationLoiVitesse = false; Modif = true; RaisePropertyChanged("EquationReaction"); }
        }
        //
        //
        //
        public bool FlagCatalyseur {
            get { return cinetiqueEntry.Catalyse; }
            set { cinetiqueEntry.Catalyse = value; Modif = true; RaisePropertyChanged("FlagCatalyseur"); }
        }
        //
        //
        //
        public string Catalyseur {
            get { return cinetiqueEntry.Catalyseur; }
            set { cinetiqueEntry.Catalyseur = value; Modif = true; RaisePropertyChanged("Catalyseur"); }
        }
        //
        //
        //
        public bool IsHomogeneSolution {
            // Radio-button pattern shared by the four phase properties: assigning true selects the
            // phase and rebuilds the Grandeur list for it, while assigning false changes nothing
            // but still raises the notification.
            get { return (cinetiqueEntry.Phase == PHASE.homogene_solution); }
            set {
                if (value) {
                    cinetiqueEntry.Phase    = PHASE.homogene_solution;
                    Modif                   = true;
                    ComboGrandeurs          = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, true);
                }
                RaisePropertyChanged("IsHomogeneSolution");
            }
        }
        //
        //
        //
        public bool IsHomogeneLiquide {
            get { return (cinetiqueEntry.Phase == PHASE.homogene_liquide); }
            set {
                if (value) {
                    cinetiqueEntry.Phase    = PHASE.homogene_liquide;
                    Modif                   = true;
                    ComboGrandeurs          = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, true);
                }
                RaisePropertyChanged("IsHomogeneLiquide");
            }
        }
        //
        //
        //
        public bool IsHomogeneGaz {
            get { return (cinetiqueEntry.Phase == PHASE.homogene_gaz); }
            set {
                if (value) {
                    cinetiqueEntry.Phase    = PHASE.homogene_gaz;
                    Modif                   = true;
                    ComboGrandeurs          = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, true);
                }
                RaisePropertyChanged("IsHomogeneGaz");
            }
        }
        //
        //
        //
        public bool IsHeterogene {
            get { return (cinetiqueEntry.Phase == PHASE.heterogene); }
            set {
                if (value) {
                    cinetiqueEntry.Phase    = PHASE.heterogene;
                    Modif                   = true;
                    ComboGrandeurs          = GrandeurUtil.ComboGrandeurs (cinetiqueEntry.Phase, true);
                }
                RaisePropertyChanged("IsHeterogene");
            }
        }
        //
        //
        public bool FlagValidationReaction {
            get { return flagValidationReaction; }
            // Setting either validation flag sets Modif, so a validation run alone marks the entry
            // modified; the CinetiqueEntry setter therefore has to clear Modif after loadData, not
            // before.
            set { flagValidationReaction = value; Modif = true; RaisePropertyChanged("FlagValidationReaction"); }
        }
        //
        //
        //
        public string LoiVitesse {
            get { return cinetiqueEntry.LoiVitesse; }
            // A new LoiVitesse text invalidates only the rate-law check; FlagValidationReaction is
            // kept.
            set { cinetiqueEntry.LoiVitesse = value; Modif = true; FlagValidationLoiVitesse = false; RaisePropertyChanged("LoiVitesse"); }
        }
        //
        //
        public bool FlagValidationLoiVitesse {
            get { return flagValidationLoiVitesse; }
            set { flagValidationLoiVitesse = value; Modif = true; RaisePropertyChanged("FlagValidationLoiVitesse"); }
        }
        //
        //
        public double TemperatureReference {
            get { return cinetiqueEntry.TemperatureRef; }
            set { cinetiqueEntry.TemperatureRef = value; Modif = true; RaisePropertyChanged("TemperatureReference"); }
        }
        //
        //
        //
        public string K1Name {
            // The getter appends " = " for display, and the setter removes every " = " occurrence,
            // so "k1 = " is stored as "k1".
            get { return cinetiqueEntry.K1Name + " = "; }
            set {
                //
                // Pour le TextBlock et pas le TextBox
                //
                value                   = value.Replace(" = ", "");
                cinetiqueEntry.K1Name   = value;
                Modif                   = true;
                RaisePropertyChanged("K1Name");
            }
        }
        //
        //
        //
        public double K1 {
            get { return cinetiqueEntry.K1; }
            set { cinetiqueEntry.K1 = value; Modif = true; RaisePropertyChanged("K1"); }
        }
        //
        //
        //
        public List<ComboBoxItemTemps> ComboUnitesTemps {
            get { return comboUnitesTemps; }
            set { comboUnitesTemps = value; Modif = true; RaisePropertyChanged("ComboUnitesTemps"); }
        }
        //
        //
        public UNITE_TEMPS UniteTemps
        {
            get { return cinetiqueEntry.UniteTemps; }
            set { cinetiqueEntry.UniteTemps = value; Modif = true; RaisePropertyChanged("UniteTemps"); }
        }
        //
        //
        //
        public bool UseK2 {
            get { return cinetiqueEntry.UseK2; }
            set { cinetiqueEntry.UseK2 = value; Modif = true; RaisePropertyChanged("UseK2"); }
        }
        //
        //
        //
        public string K2Name {
            get { return cinetiqueEntry.K2Name + " = "; }
            set {
                //
                // Pour le TextBlock et pas le TextBox
                //
                value                   = value.Replace(" = ", "");
                cinetiqueEntry.K2Name   = value;
                Modif                   = true;
                RaisePropertyChanged("K2Name");
            }
        }
        //
        //
        //
        public double K2 {
            get { return cinetiqueEntry.K2; }
            set { cinetiqueEntry.K2 = value; Modif = true; RaisePropertyChanged("K2"); }
        }
        //
        //
        //
        public double EnergieActivation {
            get { return cinetiqueEntry.EnergieActivation; }
            set { cinetiqueEntry.EnergieActivation = value; Modif = true; RaisePropertyChanged("EnergieActivation"); }
        }
        //
        //
        //
        public bool FlagUseEspece {
            get { return flagUseEspece; }
            set { flagUseEspece = value; Modif = true; RaisePropertyChanged("FlagUseEspece"); }
        }
        //
        //
        //
        public List<ComboBoxItemEspece> ComboEspeces {
            get { return comboEspeces; }
            set { comboEspeces = value; Modif = true; RaisePropertyChanged("ComboEspeces"); }
        }
        //
        //
        //
        public int IndiceEspece {
            get { return cinetiqueEntry.IndiceEspece; }
            set { cinetiqueEntry.IndiceEspece = value; Modif = true; RaisePropertyChanged("IndiceEspece"); }
        }
        //
        //
        public string UniteTemperature {
            // Any value other than celcius is shown as "°K".
            get { return (cinetiqueEntry.UniteTemperature == UNITE_TEMPERATURE.celcius) ? "°C" : "°K"; }
            set {
                // Only the exact strings "°C" and "°K" change the unit; anything else is ignored,
                // but the notification still fires, so a bound view reads the current unit back.
                switch(value) {
                    case "°C" : cinetiqueEntry.UniteTemperature = UNITE_TEMPERATURE.celcius; Modif = true; break;
                    case "°K" : cinetiqueEntry.UniteTemperature = UNITE_TEMPERATURE.kelvin; Modif = true; break;
                    default: break;
                }
                RaisePropertyChanged("UniteTemperature");
            }
        }
        //
        //
        //
        public List<ComboBoxItemGrandeur> ComboGrandeurs {
            get { return comboGrandeurs; }
            set { comboGrandeurs = value; Modif = true; RaisePropertyChanged("ComboGrandeurs"); }
        }
        //
        //
        //
        public GRANDEUR Grandeur {
            get { return cinetiqueEntry.GrandeurPhysique; }
            // A new Grandeur re-derives every dependent flag: whether a species must be chosen,
            // whether the grid is used (which can resend it), whether the dosage or calorimetry
            // fields apply, and the optional message text.
            set { 
                cinetiqueEntry.GrandeurPhysique = value; Modif = true; 
                FlagUseEspece               = GrandeurUtil.UseEspece(cinetiqueEntry.GrandeurPhysique);
                if (FlagUseEspece)
                    IndiceEspece            = cinetiqueEntry.IndiceEspece;
                FlagUseDataGrid             = GrandeurUtil.UseDataEspeces (cinetiqueEntry.GrandeurPhysique);
                FlagUseReactionDosage       = (cinetiqueEntry.GrandeurPhysique == GRANDEUR.DOSAGE);
                FlagUseCalorimetrie         = (cinetiqueEntry.GrandeurPhysique == GRANDEUR.TEMPERATUREC);
                string message              = "";
                FlagShowMessageGrandeur     = GrandeurUtil.ShowMessageGrandeur(cinetiqueEntry.GrandeurPhysique, ref message);
                MessageGrandeur             = message;
                RaisePropertyChanged("Grandeur"); 
            }
        }
        //
        //
        //
        public bool FlagUseDataGrid {
            get { return flagUseDataGrid; }
            // Each assignment of true resends the whole grid layout and values, even if the flag
            // was already true.
            set {
                flagUseDataGrid = value;
                if (flagUseDataGrid) {
                    prepareDataGrid();
                }
                RaisePropertyChanged("FlagUseDataGrid");
            }
        }
        //
        //
        //
        public bool FlagValidationReactionDosage {
            get { return flagValidationReactionDosage; }
            set { flagValidationReactionDosage = value; RaisePropertyChanged("FlagValidationReactionDosage"); }
        }
        //
        //
        //
        public bool FlagUseReactionDosage {
            get { return flagUseReactionDosage; }
            set { flagUseReactionDosage = value; RaisePropertyChanged("FlagUseReactionDosage"); }
        }
        //
        //
        public string ReactionDosage {
            get { return cinetiqueEntry.ReactionDosage; }
            // Editing the dosage equation clears only its validation flag; EspeceDosee and
            // ReactifTitrant keep their values until doValidationReactionDosage runs.
            set { cinetiqueEntry.ReactionDosage = value; FlagValidationReactionDosage = false; Modif = true; RaisePropertyChanged("ReactionDosage"); }
        }
        //
        //
        public string EspeceDosee {
            get { return cinetiqueEntry.EspeceDosee; }
            set { cinetiqueEntry.EspeceDosee = value; Modif = true; RaisePropertyChanged("EspeceDosee"); }
        }
        //
        //
        public string ReactifTitrant {
            get { return cinetiqueEntry.ReactifTitrant; }
            set { cinetiqueEntry.ReactifTitrant = value; Modif = true; RaisePropertyChanged("ReactifTitrant"); }
        }
        //
        //
        public double VolumePrelevement {
            get { return cinetiqueEntry.VolumePrelevement; }
            set { cinetiqueEntry.VolumePrelevement = value; Modif = true; RaisePropertyChanged("VolumePrelevement"); }
        }
        //
        //
        public double ConcentrationDosante {
            get { return cinetiqueEntry.ConcentrationDosante; }
            set { cinetiqueEntry.ConcentrationDosante = value; Modif = true; RaisePropertyChanged("ConcentrationDosante"); }
        }
        //
        //
        //
        public List<ComboBoxItemEspece> ComboEspeceDosantes {
            get { return comboEspeceDosantes; }
            set { comboEspeceDosantes = value; Modif = true; RaisePropertyChanged("ComboEspeceDosantes"); }
        }
        //
        //
        //
        public bool FlagUseCalorimetrie {
            get { return flagUseCalorimetrie; }
            set { flagUseCalorimetrie = value; RaisePropertyChanged("FlagUseCalorimetrie"); }
        }
        //
        //
        public double DeltaRH0 {
            get { return cinetiqueEntry.DeltaRH0; }
            set { cinetiqueEntry.DeltaRH0 = value; Modif = true; RaisePropertyChanged("DeltaRH0"); }
        }
        //
        //
        public double Capacite {
            get { return cinetiqueEntry.Capacite; }
            set { cinetiqueEntry.Capacite = value; Modif = true; RaisePropertyChanged("Capacite"); }
        }
        #endregion
        #region Propriétés liées à la complétude des données
        private bool canClose;
        private string messageGrandeur;
        private bool flagShowMessageGrandeur;
        //
        //
        //
        public bool CanClose {
            // Set false at the end of prepare and true by every call of doValidationLoiVitesse.
            get { return canClose; }
            set { canClose = value; RaisePropertyChanged("CanClose"); }
        }
        //
        //
        //
        public string MessageGrandeur {
            get { return messageGrandeur; }
            set { messageGrandeur = value; RaisePropertyChanged("MessageGrandeur"); }
        }
        //
        //
        //
        public bool FlagShowMessageGrandeur {
            get { return flagShowMessageGrandeur; }
            set { flagShowMessageGrandeur = value; RaisePropertyChanged("FlagShowMessageGrandeur"); }
        }
        //
        //
        #endregion

        #region Synchronisation model-view
        //
        //
        //
        private void loadData()
        {
            //
            //
            //
            RaisePropertyChanged("SimulationName");
            // Refreshes the view from cinetiqueEntry. Notifications are raised for each bound
            // value, and the validations run without their initialising steps, so saved data,
            // constants and Grandeur survive.
            RaisePropertyChanged("EquationReaction");
            RaisePropertyChanged("FlagCatalyseur");
            RaisePropertyChanged("Catalyseur");
            RaisePropertyChanged("IsHomogeneSolution");
            RaisePropertyChanged("IsHomogeneLiquide");
            RaisePropertyChanged("IsHomogeneGaz");
            RaisePropertyChanged("IsHeterogene");
            //
            //
            //
            doValidationEquationReaction(false);
            RaisePropertyChanged("FlagValidationReaction");
            RaisePropertyChanged("LoiVitesse");
            // Runs after the equation check above so the law is parsed against that equation's
            // species; this call also sets CanClose to true.
            doValidationLoiVitesse(false);
            RaisePropertyChanged("FlagValidationLoiVitesse");
            RaisePropertyChanged("TemperatureReference");
            RaisePropertyChanged("K1Name");
            RaisePropertyChanged("K1");
            //
            RaisePropertyChanged("UseK2");
            RaisePropertyChanged("K2Name");
            RaisePropertyChanged("K2");
            RaisePropertyChanged("EnergieActivation");
            //
            RaisePropertyChanged("FlagUseEspece");
            RaisePropertyChanged("ComboEspeces");
            RaisePropertyChanged("IndiceEspece");
            RaisePropertyChanged("UniteTemperature");

            //
            //
            //
            RaisePropertyChanged("UniteTemps");
            //
            RaisePropertyChanged("ComboGrandeurs");
            // Assigning Grandeur to itself runs its setter, which rebuilds the dependent flags
            // and, when needed, the grid from the species parsed above. It has to come before the
            // dosage block, which reads FlagUseReactionDosage.
            Grandeur                = cinetiqueEntry.GrandeurPhysique;
            //
            if (FlagUseReactionDosage) {
                string reactifTitrant   = cinetiqueEntry.ReactifTitrant;
                doValidationReactionDosage();
                RaisePropertyChanged("FlagValidationReactionDosage");
                RaisePropertyChanged("ComboEspeceDosantes");
                // The saved titrant is put back after validation, which replaces it with the first
                // candidate; an entry saved without one keeps that candidate.
                if (!string.IsNullOrEmpty(reactifTitrant))
                    ReactifTitrant  = reactifTitrant;
                RaisePropertyChanged("ReactifTitrant");
            }
            //
            //
            //
            RaisePropertyChanged("Grandeur");
            RaisePropertyChanged("FlagUseDataGrid");
            RaisePropertyChanged("FlagUseReactionDosage");
            RaisePropertyChanged("ReactionDosage");
            RaisePropertyChanged("EspeceDosee");
            RaisePropertyChanged("IndiceReactifTitrant");
            RaisePropertyChanged("VolumePrelevement");
            RaisePropertyChanged("ConcentrationDosante");
            RaisePropertyChanged("FlagUseCalorimetrie");
            RaisePropertyChanged("DeltaRH0");
            RaisePropertyChanged("Capacite");
        }
        //
        //
        //
        public CinetiqueEntry CinetiqueEntry
        {
            get { return cinetiqueEntry; }
            set {
                // A null value loads a blank entry; otherwise the view model keeps its own
                // instance built by the CinetiqueEntry(CinetiqueEntry) constructor, not the
                // caller's reference.
                if (value == null) {
                    cinetiqueEntry      = new CinetiqueEntry();
                }
                else {
                    cinetiqueEntry      = new CinetiqueEntry(value);
                }
                // _reserve gets a further copy of the just-loaded entry, and restaure reloads from
                // it.
                _reserve                = new CinetiqueEntry(cinetiqueEntry);
                loadData();
                // Cleared after loadData, because the validation flags and other setters run
                // inside it set Modif.
                Modif                   = false;
            }
        }
        //
        //
        //
        public object SelectedItem
        {
            get { return selectedItem; }
            set {
                selectedItem            = value;
                if (value != null) {
                    string name         = (string)value;
                    // The item is cast to string (any other type throws InvalidCastException
                    // there) and looked up by name in ChimPackDB; loading it through the setter
                    // discards current edits and resets _reserve.
                    CinetiqueEntry eb   = new CinetiqueEntry(ChimPackDB.CinetiqueByName((string)value));
                    if (eb != null) {
                        CinetiqueEntry  = eb;
                    }
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }
        #endregion
        #region Initialisation de la grille
        //
        //
        //
        private void prepareDataGrid()
        {
            // Describes a one-row grid to the view: the column count and headers come from the
            // species names, the single row is labelled with the Grandeur-specific string, and
            // then one cell per species carries its current GrandeurMolaire. Every message uses
            // Identifier "EditeurCinetique", and the sizes and headers are sent before the cells
            // that address them.
            int nspe                    = equationReaction.EspecesReaction.Count();
            //
            // Les noms des espèces
            //
            StringCollection sco        = new StringCollection();
            foreach (EspeceReaction eqr in equationReaction.EspecesReaction)
                sco.Add (eqr.Name);
            //
            //
            //
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier      = "EditeurCinetique",
                Target          = ADTABLE_TARGET.NbCol,
                Value           = nspe
            }));
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier      = "EditeurCinetique",
                Target          = ADTABLE_TARGET.ColHeaders,
                Value           = sco
            }));
            //
            // Ligne
            //
            StringCollection rw         = new StringCollection();
            rw.Add(GrandeurUtil.GrandeurToGrandeurSpecifiqueString (cinetiqueEntry.GrandeurPhysique));
            //
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier      = "EditeurCinetique",
                Target          = ADTABLE_TARGET.NbRow,
                Value           = 1
            }));
            Messenger.Default.Send<GenericMessage<ADTableInfo>>(new GenericMessage<ADTableInfo>(this, new ADTableInfo
            {
                Identifier      = "EditeurCinetique",
                Target          = ADTABLE_TARGET.RowHeaders,
                Value           = rw
            }));
            //
            //
            //
            for (int j = 0; j < nspe; ++j) {
                // These cell messages also reach this view model's own grandeurMolaireChanged
                // registration, which writes the same value back and sets Modif.
                double vali     = equationReaction.EspecesReaction[j].GrandeurMolaire;
                //
                Messenger.Default.Send<GenericMessage<ADCelluleInfo>>(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo
                {
                    Identifier  = "EditeurCinetique",
                    Source      = ADCelluleSource.interne,
                    Row         = 0,
                    Col         = j,
                    Value       = vali
                }));
            }
        }
        //
        //
        //
        private void grandeurMolaireChanged(GenericMessage<ADCelluleInfo> parametre)
        {
            // Only a column inside the species range is applied; Row, Identifier and Source are
            // not checked, so the value goes to the species at that column index.
            if (parametre.Content.Col >= 0 && parametre.Content.Col < equationReaction.EspecesReaction.Count()) {
                equationReaction.EspecesReaction[parametre.Content.Col].GrandeurMolaire    = (double)parametre.Content.Value;
                Modif                   = true;
            }
        }
        #endregion
        //
        //
        #region DATA FETCH
        //
        // Pour récupérer les grandeurs spécifiques et les mettres dans CinetiqueEntry
        //
        public void CollectData()
        {
            // Copies the grid-edited GrandeurMolaire values into the entry, replacing what
            // initialising validation or loading left in GrandeursEspeceString, so grid edits
            // reach the entry only after this call.
            cinetiqueEntry.GrandeursEspeceString = equationReaction.GrandeursMolairesString;
        }
        #endregion
    }
}

/*
 * Edits a frontier-orbital record of two to four reactant species, each given by name, by Smiles
 * string or by a database entry. Prepare keeps a copy in _reserve for restaure and calls populate,
 * which clears the fields and replays each stored species through the same validation paths the
 * user triggers. A successful validation builds a Mol, centres it, renders it into the slot's
 * MolViewModel and sets the slot's Validation flag, which drives its status text and colour.
 * Finalise writes the fields back into a new OrbitalesFrontieres. Ribbon messages sent through the
 * MVVM Light messenger choose which slot a database selection fills.
 */
#region Using Directives

using System.Windows.Input;
using System.Windows;
using System.Windows.Media;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using uk.ac.cam.ch.wwmm.opsin;
using TelbeTra;

using HelixToolkit.Wpf;

using Orbitales;
using ChimPackPro.Ribbon;
using ChimPackPro.DataBase;

#endregion // Using Directives

namespace ChimPackPro
{
    /// <summary>
    /// Slots are numbered 1 to 4 throughout; slots 3 and 4 are optional and are only written back
    /// by Finalise when Use3 or Use4 is set.
    /// </summary>
    public class DlogEditeurOrbitalesFrontieresViewModel: DlogBaseMolViewModel
    {

        #region Memebers

        /// <summary>
        /// Last molecule built for slot 1, replaced on every validation attempt whether or not it
        /// succeeds, and set to null by doInitialise; mol2 to mol4 play the same role for the other
        /// slots.
        /// </summary>
        Mol mol1;

        Mol mol2;

        Mol mol3;

        Mol mol4;

        /// <summary>
        /// View the slot 1 molecule is rendered into; its identifier is molIdentificateur followed
        /// by the slot number, here "MolDlogOF1", the same identifier given to the Mol rendered
        /// into it.
        /// </summary>
        public MolViewModel MolVM1
        {
            get; set;
        }

        public MolViewModel MolVM2
        {
            get; set;
        }

        public MolViewModel MolVM3
        {
            get; set;
        }

        public MolViewModel MolVM4
        {
            get; set;
        }


        /// <summary>
        /// Prefix for the identifiers of the four views and molecules; appending the int slot
        /// number or the string digit gives the same text, e.g. "MolDlogOF" + 2 and "MolDlogOF" +
        /// "2" both yield "MolDlogOF2".
        /// </summary>
        private string molIdentificateur = "MolDlogOF";

        /// <summary>
        /// Slot, 1 to 4, that a database selection through SelectedItem fills; set by ribbon
        /// messages and by populate just before it assigns SelectedItem. Its initial 0 matches no
        /// case, so a selection made before any ribbon message loads nothing.
        /// </summary>
        int reactifEnCours;

        /// <summary>
        /// Record last fetched by title in SelectedOFItem.
        /// </summary>
        private OrbitalesFrontieres of;

        /// <summary>
        /// Database name of the molecule in each slot, set only when SelectedItem loads it
        /// successfully and reset to empty by a name or Smiles validation, a failed lookup or
        /// effacer. A non-empty value makes Finalise store the slot as a database entry ahead of
        /// its Smiles or name text.
        /// </summary>
        private string molecule1;
        private string molecule2;
        private string molecule3;
        private string molecule4;

        private string titre;
        /// <summary>
        /// Whether optional slots 3 and 4 take part; Finalise blanks Molecule3 or Molecule4 when
        /// the flag is false.
        /// </summary>
        private bool use3;
        private bool use4;

        /// <summary>
        /// Per-slot inputs: the typed name, the typed Smiles string, and ho, which is true for HO
        /// and false for BV in the OM fields that populate reads and Finalise writes.
        /// </summary>
        private string nom1;
        private string smile1;
        private bool ho1;
        private string nom2;
        private string smile2;
        private bool ho2;
        private string nom3;
        private string smile3;
        private bool ho3;
        private string nom4;
        private string smile4;
        private bool ho4;

        /// <summary>
        /// Per-slot validation state; written only through the Validation properties, whose setters
        /// also update the matching message and brush.
        /// </summary>
        private bool validation1;
        private bool validation2;
        private bool validation3;
        private bool validation4;

        private string msgValidation1;
        private string msgValidation2;
        private string msgValidation3;
        private string msgValidation4;

        private Brush colorValidation1;
        private Brush colorValidation2;
        private Brush colorValidation3;
        private Brush colorValidation4;

        #endregion // Members

        #region Commands

        /// <summary>
        /// Both commands take the slot number 1 to 4 as their parameter and dispatch on it.
        /// </summary>
        private RelayCommand<int> validerNomImpl;
        private RelayCommand<int> validerSmileImpl;


        #endregion // Commands

        #region Constructors

        /// <summary>
        /// Creates the four views before anything else runs, since later steps and the execute
        /// methods render into them, then builds the commands and subscribes to ribbon messages.
        /// </summary>
        public DlogEditeurOrbitalesFrontieresViewModel(): base()
        {

            this.MolVM1 = new MolViewModel(molIdentificateur + 1);
            this.MolVM2 = new MolViewModel(molIdentificateur + 2);
            this.MolVM3 = new MolViewModel(molIdentificateur + 3);
            this.MolVM4 = new MolViewModel(molIdentificateur + 4);

            validerNomImpl = new RelayCommand<int>(ExecuteValiderNom);
            validerSmileImpl = new RelayCommand<int>(ExecuteValiderSmile);

            // From here on every GenericMessage<RibbonMessage> sent on the default messenger
            // reaches parseRibbonMessage; only the four reactant messages have an effect there.
            Messenger.Default.Register<GenericMessage<RibbonMessage>>(this, parseRibbonMessage);

            // effacer goes through the Validation setters, so the status texts and brushes hold
            // their "non validée" and red values from construction on; it resets fields but does
            // not touch the views.
            this.effacer();

            // La liste des orbitales
            this.ListeHelper.ListeOrbitalesFrontieres = ChimPackDB.ListeOrbitalesFrontieres;

        }

        #endregion // Constructors

        #region Commands Implementations

        /// <summary>
        /// Bound by the dialog with a slot number as command parameter; runs ExecuteValiderNom.
        /// </summary>
        public ICommand ValiderNom
        {
            get { return validerNomImpl; }
        }

        public ICommand ValiderSmile
        {
            get { return validerSmileImpl; }
        }

        #endregion // Commands Implementation

        #region Command Implementations

        /// <summary>
        /// Converts the slot's typed name into a Smiles string through OPSIN's NameToStructure,
        /// then builds and displays the molecule. The first switch picks the name and the second
        /// builds the Mol, so both must list the same slots; a parameter outside 1 to 4 leaves nom
        /// empty and builds nothing. populate also calls this directly after filling a name.
        /// </summary>
        private void ExecuteValiderNom(int param)
        {
            bool valide = true;
            
            string nom = "";
            try
            {
                switch (param)
                {
                    case 1:
                        nom = this.Nom1;
                        break;
                    case 2:
                        nom = this.Nom2;
                        break;
                    case 3:
                        nom = this.Nom3;
                        break;
                    case 4:
                        nom = this.Nom4;
                        break;
                }

                // Obtenir la chaine Smiles associee
                string temp = NameToStructure.getInstance().parseToSmiles(nom);
                

                // The generated Smiles string is used only to build the Mol; it is not copied into
                // Smile1 to Smile4, so Finalise records the slot by name only while its Smiles
                // field is empty.
                switch(param)
                {
                    case 1:
                        mol1 = new Mol(molIdentificateur + 1, temp);
                        // A molecule that fails its Good check marks the slot invalid, and temp is
                        // replaced by the slot's own Smiles field, so the error message below
                        // shows that field, or "vide" when it is empty.
                        if (mol1 == null || !mol1.Good)
                        {
                            valide = false;
                            temp = this.Smile1;
                            this.Validation1 = false;
                        }
                        else
                        {
                            // Clearing the database name makes Finalise store this slot as Smiles
                            // or name text rather than as a database entry.
                            molecule1 = "";
                            // MAJ
                            mol1.MiseAJour();

                            // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                            mol1.Geometrie.Center();

                            // Affichage
                            mol1.Geometrie.Render(MolVM1);

                            // Set only after rendering returns; if any earlier step throws, the
                            // catch block runs and the slot keeps its previous status.
                            this.Validation1 = true;
                        }

                        break;

                    case 2:

                        mol2 = new Mol(molIdentificateur + 2, temp );
                        if (mol2 == null || !mol2.Good)
                        {
                            valide = false;
                            temp = this.Smile2;
                            this.Validation2 = false;
                        }
                        else
                        {
                            molecule2 = "";
                            // MAJ
                            mol2.MiseAJour();

                            // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                            mol2.Geometrie.Center();

                            // Affichage
                            mol2.Geometrie.Render(MolVM2);

                            this.Validation2 = true;
                        }

                        break;
                    case 3:

                        mol3 = new Mol(molIdentificateur + 3, temp);
                        if (mol3 == null || !mol3.Good)
                        {
                            valide = false;
                            temp = this.Smile3;
                            this.Validation3 = false;
                        }
                        else
                        {
                            molecule3 = "";
                            mol3.MiseAJour();

                            // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                            mol3.Geometrie.Center();


                            // Affichage
                            mol3.Geometrie.Render(MolVM3);

                            this.Validation3 = true;

                        }

                        break;

                    case 4:

                        mol4 = new Mol(molIdentificateur + 4, temp);
                        if (mol4 == null || !mol4.Good)
                        {
                            valide = false;
                            temp = this.Smile4;
                            this.Validation4 = false;
                        }
                        else
                        {
                            molecule4 = "";
                            mol4.MiseAJour();

                            // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                            mol4.Geometrie.Center();

                            // Affichage
                            mol4.Geometrie.Render(MolVM4);

                            this.Validation4 = true;

                        }

                        break;

                }

                 // Shown once, after the switch, for a slot that failed its Good check; e.g. with
                 // Smile1 empty, the message ends in "vide".
                 if ( !valide )
                    MessageBox.Show("Impossible de construire une molécule à partir du nom << " + nom + " >> ! \r\n Chaîne smiles générée : " + (string.IsNullOrEmpty(temp) ? "vide" : temp));

            }
            catch
            {
                // Any exception from the parser, the Mol constructor, MiseAJour, Center or Render
                // lands here; the slot's molecule field may already hold the new Mol while its
                // status is left unchanged.
                MessageBox.Show("Erreur dans l'interprétation du nom << " + nom + " >> !");
            }
            
        }

        /// <summary>
        /// Reports whether the slot's name field has text; any slot number outside 1 to 4 gives
        /// false.
        /// </summary>
        private bool CanValiderNom(int param)
        {
            bool can = false;
            switch (param)
            { 
                case 1:
                    can = !string.IsNullOrEmpty(this.Nom1);
                    break;
                case 2:
                    can = !string.IsNullOrEmpty(this.Nom2);
                    break;
                case 3:
                    can = !string.IsNullOrEmpty(this.Nom3);
                    break;
                case 4:
                    can = !string.IsNullOrEmpty(this.Nom4);
                    break;
                default:
                    break;

            }
            return can;

        }


        /// <summary>
        /// Builds the slot's molecule straight from its Smiles field, with the same update,
        /// centring and rendering steps as ExecuteValiderNom. The identifier uses the digit as a
        /// string, giving the same "MolDlogOF1" to "MolDlogOF4" text as the int concatenation
        /// elsewhere.
        /// </summary>
        private void ExecuteValiderSmile(int param)
        {
            // smile is filled only when a molecule fails its Good check, so an exception thrown
            // earlier, for instance inside the Mol constructor, reports an empty string between
            // the chevrons.
            string smile = "";
            bool valide = true;
            try
            {

                switch (param)
                {
                    case 1:
                            mol1 = new Mol(molIdentificateur + "1", this.Smile1);
                            if (mol1 == null || !mol1.Good)
                            {
                                valide = false;
                                smile = this.Smile1;
                                this.Validation1 = false;
                            }
                            else
                            {
                                // Clearing the database name lets Finalise record this slot from
                                // Smile1.
                                molecule1 = "";
                                // MAJ
                                mol1.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol1.Geometrie.Center();

                                // Affichage
                                mol1.Geometrie.Render(MolVM1);

                                this.Validation1 = true;
                            }

                        break;
                    case 2:

                            mol2 = new Mol(molIdentificateur + "2", this.Smile2);
                            if (mol2 == null || !mol2.Good)
                            {
                                valide = false;
                                smile = this.Smile2;
                                this.Validation2 = false;
                            }
                            else
                            {
                                molecule2 = "";
                                // MAJ
                                mol2.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol2.Geometrie.Center();

                                // Affichage
                                mol2.Geometrie.Render(MolVM2);

                                this.Validation2 = true;

                            }

                        break;
                    case 3:

                            mol3 = new Mol(molIdentificateur + "3", this.Smile3);
                            if (mol3 == null || !mol3.Good)
                            {
                                valide = false;
                                smile = this.Smile3;
                                this.Validation3 = false;
                            }
                            else
                            {
                                molecule3 = "";
                                mol3.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol3.Geometrie.Center();


                                // Affichage
                                mol3.Geometrie.Render(MolVM3);

                                this.Validation3 = true;

                            }

                        break;
                    case 4:

                            mol4 = new Mol(molIdentificateur + "4", this.Smile4);
                            if (mol4 == null || !mol4.Good)
                            {
                                valide = false;
                                smile = this.Smile4;
                                this.Validation4 = false;
                            }
                            else
                            {
                                molecule4 = "";
                                mol4.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol4.Geometrie.Center();

                                // Affichage
                                mol4.Geometrie.Render(MolVM4);

                                this.Validation4 = true;

                            }

                        break;
                   
                    // Slot numbers outside 1 to 4 fall through with valide still true, so no
                    // message appears.
                    default:

                        break;
                }


                if (!valide)
                    MessageBox.Show("Interprétation chaîne Smiles << " + smile + " >> impossible !");

            }
            catch
            {
                MessageBox.Show("Chaîne Smiles << " + smile + " >> non valide !");
            }
            
        }

        /// <summary>
        /// Mirrors CanValiderNom for the Smiles fields: true only for slots 1 to 4 with a non-empty
        /// string.
        /// </summary>
        private bool CanValiderSmile(int param)
        {
            bool can = false;
            switch(param)
            {
                case 1:
                    can = !string.IsNullOrEmpty(this.Smile1);
                    break;
                case 2:
                    can = !string.IsNullOrEmpty(this.Smile2);
                    break;
                case 3:
                    can = !string.IsNullOrEmpty(this.Smile3);
                    break;
                case 4:
                    can = !string.IsNullOrEmpty(this.Smile4);
                    break;
                default:
                    break;
                

            }
            return can;

        }

        #endregion // Command Implementations


        #region Messenger

        /// <summary>
        /// Maps the ribbon's reactant buttons to a slot number stored in reactifEnCours; the
        /// strings must match exactly, accent included, and any other message leaves the current
        /// slot unchanged.
        /// </summary>
        void parseRibbonMessage(GenericMessage<RibbonMessage> parametre)
        {
            switch (parametre.Content.Message)
            {
                case "Réactif1":
                    reactifEnCours = 1;
                    break;
                case "Réactif2":
                    reactifEnCours = 2;
                    break;
                case "Réactif3":
                    reactifEnCours = 3;
                    break;
                case "Réactif4":
                    reactifEnCours = 4;
                    break;
                  
                default:
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets the dialog when the base class initialises it: effacer first, then each slot's
        /// name, Smiles and validation again through the properties so bindings are notified, and
        /// finally the molecules and their views. Titre becomes the default "Réactivité".
        /// </summary>
        protected override void doInitialise()
        {
            base.doInitialise();

            // Nettoyage
            this.effacer();

            // Attributs
            Titre = "Réactivité";

            Nom1 = "";
            Smile1 = "";
            Validation1 = false;

            Nom2 = "";
            Smile2 = "";
            Validation2 = false;

            // Use3 and Use4 are set through their properties here because effacer writes only the
            // fields, which raises no change notification.
            Use3 = false;

            Nom3 = "";
            Smile3 = "";
            Validation3 = false;


            Use4 = false;
          

            Nom4 = "";
            Smile4 = "";
            Validation4 = false;

            // Dropping the molecules and clearing the views removes any rendered structure;
            // effacer alone leaves both in place.
            mol1 = null;
            mol2 = null;
            mol3 = null;
            mol4 = null;

            MolVM1.Clear();
            MolVM2.Clear();
            MolVM3.Clear();
            MolVM4.Clear();
     
        }

        #endregion // Methods

        #region Properties

        public string Titre
        {
            get { return titre; }
            set { titre = value; base.RaisePropertyChanged("Titre");}
        }

        public bool Use3
        {
            get { return use3; }
            set { use3  = value; base.RaisePropertyChanged("Use3"); }
        }

        /// <summary>
        /// Setting Use4 also notifies NotUse4, which is computed from the same field.
        /// </summary>
        public bool Use4
        {
            get { return use4; }
            set
            {
                use4 = value;
                base.RaisePropertyChanged("Use4");
                base.RaisePropertyChanged("NotUse4");
            }
        }

        /// <summary>
        /// Inverse of Use4 for bindings; its getter reads use4, so its value changes only when Use4
        /// is set.
        /// </summary>
        public bool NotUse4
        {
            get { return !use4; }
            set { base.RaisePropertyChanged("NotUse4");}
        }


        public string Nom1
        {
            get { return nom1; }
            set { nom1 = value; RaisePropertyChanged("Nom1"); }
        }

        public string Smile1
        {
            get { return smile1; }
            set { smile1 = value; this.RaisePropertyChanged("Smile1"); }
        }

        public bool HO1
        {
            get { return ho1; }
            set { ho1 = value; RaisePropertyChanged("HO1"); }
        }

        public string Nom2
        {
            get { return nom2; }
            set { nom2 = value; RaisePropertyChanged("Nom2"); }
        }

        public string Smile2
        {
            get { return smile2; }
            set { smile2 = value; RaisePropertyChanged("Smile2"); }
        }

        public bool HO2
        {
            get { return ho2; }
            set { ho2 = value; RaisePropertyChanged("HO2"); }
        }

        public string Nom3
        {
            get { return nom3; }
            set { nom3 = value; RaisePropertyChanged("Nom3"); }
        }

        public string Smile3
        {
            get { return smile3; }
            set { smile3 = value; RaisePropertyChanged("Smile3"); }
        }

        public bool HO3
        {
            get { return ho3; }
            set { ho3 = value; RaisePropertyChanged("HO3"); }
        }

        public string Nom4
        {
            get { return nom4; }
            set { nom4 = value; RaisePropertyChanged("Nom4"); }
        }

        public string Smile4
        {
            get { return smile4; }
            set { smile4 = value; RaisePropertyChanged("Smile4"); }
        }

        public bool HO4
        {
            get { return ho4; }
            set { ho4 = value; RaisePropertyChanged("HO4"); }
        }

        /// <summary>
        /// Each write also sets the status text and brush, e.g. false gives "Espèce 1 non validée"
        /// on red and true gives "Espèce 1 valide" on light green; those two properties notify
        /// before Validation1 itself. Validation2 to Validation4 follow the same pattern.
        /// </summary>
        public bool Validation1
        {
            get { return validation1;} 
            set {
                validation1 = value;
                MsgValidation1 = validation1 ? "Espèce 1 valide" : "Espèce 1 non validée";
                ColorValidation1 = validation1 ? Brushes.LightGreen : Brushes.Red;
                RaisePropertyChanged("Validation1");
            }
        }

        public bool Validation2
        {
            get { return validation2; }
            set
            {
                validation2 = value;
                MsgValidation2 = validation2 ? "Espèce 2 valide" : "Espèce 2 non validée";
                ColorValidation2 = validation2 ? Brushes.LightGreen : Brushes.Red;
                RaisePropertyChanged("Validation2");
            }
        }

        public bool Validation3
        {
            get { return validation3; }
            set
            {
                validation3 = value;
                MsgValidation3 = validation3 ? "Espèce 3 valide" : "Espèce 3 non validée";
                ColorValidation3 = validation3 ? Brushes.LightGreen : Brushes.Red;
                RaisePropertyChanged("Validation3");
            }
        }

        public bool Validation4
        {
            get { return validation4; }
            set
            {
                validation4 = value;
                MsgValidation4 = validation4 ? "Espèce 4 valide" : "Espèce 4 non validée";
                ColorValidation4 = validation4 ? Brushes.LightGreen : Brushes.Red;
                RaisePropertyChanged("Validation4");
            }
        }

        public string MsgValidation1
        {
            get { return msgValidation1; }
            set { msgValidation1 = value; RaisePropertyChanged("MsgValidation1"); }
        }

        /// <summary>
        /// Brush bound to the slot 1 status, LightGreen or Red as Validation1 sets it; the
        /// constructor's call to effacer sets it to Red.
        /// </summary>
        public Brush ColorValidation1
        {
            get { return colorValidation1; }
            set { colorValidation1 = value; RaisePropertyChanged("ColorValidation1"); }
        }

        public string MsgValidation2
        {
            get { return msgValidation2; }
            set { msgValidation2 = value; RaisePropertyChanged("MsgValidation2"); }
        }

        public Brush ColorValidation2
        {
            get { return colorValidation2; }
            set { colorValidation2 = value; RaisePropertyChanged("ColorValidation2"); }
        }

        public string MsgValidation3
        {
            get { return msgValidation3; }
            set { msgValidation3 = value; RaisePropertyChanged("MsgValidation3"); }
        }

        public Brush ColorValidation3
        {
            get { return colorValidation3; }
            set { colorValidation3 = value; RaisePropertyChanged("ColorValidation3"); }
        }

        public string MsgValidation4
        {
            get { return msgValidation4; }
            set { msgValidation4 = value; RaisePropertyChanged("MsgValidation4"); }
        }

        public Brush ColorValidation4
        {
            get { return colorValidation4; }
            set { colorValidation4 = value; RaisePropertyChanged("ColorValidation4"); }
        }

        private string selectedOFItem;
        /// <summary>
        /// Selecting a saved record by title fetches it from ChimPackDB and replays it through
        /// populate; a null or empty selection only stores the value and leaves the dialog as it
        /// is, and if the lookup returns null, populate returns at once.
        /// </summary>
        public string SelectedOFItem
        {
            get { return selectedOFItem; }
            set
            {
                selectedOFItem = value;
                // La molecule choisie
                if (!string.IsNullOrEmpty(selectedOFItem))
                {
                    // On recupere l'orbitale pour titre
                    of = ChimPackDB.OrbitalesFrontieresByTitre(selectedOFItem);

                    this.populate(of);
                }
            }
        }

        private string selectedItem;
        /// <summary>
        /// Loads a database molecule by name into the slot given by reactifEnCours; the value is
        /// stored even when no slot is chosen, and an empty value loads nothing. populate relies on
        /// this by setting reactifEnCours before assigning the property.
        /// </summary>
        public string SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // La molecule choisie
                if (!string.IsNullOrEmpty(selectedItem))
                {
                    // En fonction de cela, il faut remplir le bon reactif
                    switch (reactifEnCours)
                    {
                        case 1:
                            mol1 = ChimPackDB.MolByName(molIdentificateur + 1, selectedItem);
                            if (mol1 == null || !mol1.Good)
                            {
                                // A failed lookup marks the slot invalid and clears its database
                                // name; this path does not clear MolVM1, so a structure rendered
                                // earlier stays visible.
                                this.Validation1 = false;
                                molecule1 = "";
                            }
                            else
                            {
                                mol1.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol1.Geometrie.Center();


                                // Affichage
                                mol1.Geometrie.Render(MolVM1);

                                this.Validation1 = true;

                                // Recording the name last, after a successful render, is what
                                // makes Finalise store this slot as a database entry.
                                molecule1 = selectedItem;
                            }

                            break;

                        case 2:

                            mol2 = ChimPackDB.MolByName(molIdentificateur + 2, selectedItem);
                            if (mol2 == null || !mol2.Good)
                            {
                                this.Validation2 = false;
                                molecule2 = "";

                            }
                            else
                            {
                                mol2.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol2.Geometrie.Center();

                                // Affichage
                                mol2.Geometrie.Render(MolVM2);

                                this.Validation2 = true;

                                molecule2 = selectedItem;
                            }

                            break;
                        case 3:

                             mol3 = ChimPackDB.MolByName(molIdentificateur + 3, selectedItem);
                             if (mol3 == null || !mol3.Good)
                             {
                                 this.Validation3 = false;
                                 molecule3 = "";
                             }
                             else
                             { 
                                 mol3.MiseAJour();

                                 // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                 mol3.Geometrie.Center();


                                 // Affichage
                                 mol3.Geometrie.Render(MolVM3);

                                 this.Validation3 = true;

                                 molecule3 = selectedItem;
                             }
                            break;

                        case 4:

                            mol4 = ChimPackDB.MolByName(molIdentificateur + 4, selectedItem);
                            if (mol4 == null || !mol4.Good)
                            {
                                this.Validation4 = false;
                                molecule4 = "";
                            }
                            else
                            {
                                mol4.MiseAJour();

                                // Mettre une coordonnee en (0,0), pour etre en accord avec FuseChem
                                mol4.Geometrie.Center();


                                // Affichage
                                mol4.Geometrie.Render(MolVM4);

                                this.Validation4 = true;

                                molecule4 = selectedItem;
                            }
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Returns the dialog to the copy Prepare kept in _reserve, after the base class has done
        /// its own restoring; the cast requires _reserve to hold an OrbitalesFrontieres, as Prepare
        /// stores.
        /// </summary>
        protected override void restaure()
        {
            base.restaure();

            // Populate
            this.populate((OrbitalesFrontieres)_reserve);

        }


        /// <summary>
        /// Reinitialisation du dialogue
        /// </summary>
        private void effacer()
        {

            // Mol
            this.Validation1 = this.Validation2 = this.Validation3 = this.Validation4 = false;

            // Orbitales
            ho1 = ho2 = ho3 = ho4 = true;
    

            // Calcul
            use3 = use4 = false;


            // Reactifs
            this.Nom1 = this.Nom2 = this.Nom3 = this.Nom4 = "";
            // Name and Smiles fields go through their properties so bound text boxes empty, while
            // the ho and use fields above are written directly and their bindings are not notified
            // here.
            this.Smile1 = this.Smile2 = this.Smile3 = this.Smile4 = "";
            // Clearing the database names means a slot filled later from text will not be written
            // back as a database entry.
            this.molecule1 = this.molecule2 = this.molecule3 = this.molecule4 = "";

        }

        /// <summary>
        /// Copies a record into the dialog. It clears everything with effacer, maps each OM value
        /// to an HO flag, then for each non-empty molecule sets reactifEnCours and replays the
        /// stored format: a name goes through ExecuteValiderNom, Smiles through
        /// ExecuteValiderSmile, a database entry through SelectedItem. A format matching none of
        /// the three leaves that slot empty.
        /// </summary>
        private void populate(OrbitalesFrontieres of)
        {
            // A null record changes nothing, not even the fields; Prepare(null) therefore keeps
            // the current entries while _reserve holds a new empty record.
            if (of == null)
                return;

            // On efface tout
            this.effacer();


            // On affiche pour modification eventuelle
            Titre = of.Titre;
            // Any OM value other than "BV", including null or empty, selects HO; e.g. OM1 = null
            // gives HO1 = true, which Finalise writes back as "HO".
            HO1 = of.OM1 != "BV";
            HO2 = of.OM2 != "BV";
            HO3 = of.OM3 != "BV";
            HO4 = of.OM4 != "BV";
            // On affiche pour modification eventuelle
            if (!string.IsNullOrEmpty(of.Molecule1))
            {
                // Set before the switch so that the database case, which goes through
                // SelectedItem, fills slot 1 rather than whichever slot the ribbon chose last.
                this.reactifEnCours = 1;
                switch (of.Format1)
                {
                    case DataBaseEntry.NOM:
                        Nom1 = of.Molecule1;
                        this.ExecuteValiderNom(1);
                        break;
                    case DataBaseEntry.SMILES:
                        Smile1 = of.Molecule1;
                        this.ExecuteValiderSmile(1);
                        break;

                    case DataBaseEntry.BASE_DE_DONNEES:
                        this.SelectedItem = of.Molecule1;
                        break;
                }

            }

            if (!string.IsNullOrEmpty(of.Molecule2))
            {
                this.reactifEnCours = 2;
                switch (of.Format2)
                {
                    case DataBaseEntry.NOM:
                        Nom2 = of.Molecule2;
                        this.ExecuteValiderNom(2);
                        break;
                    case DataBaseEntry.SMILES:
                        Smile2 = of.Molecule2;
                        this.ExecuteValiderSmile(2);
                        break;

                    case DataBaseEntry.BASE_DE_DONNEES:
                        this.SelectedItem = of.Molecule2;
                        break;
                }

            }

            if (!string.IsNullOrEmpty(of.Molecule3))
            {
                this.reactifEnCours = 3;
                // A stored third species switches slot 3 on so that Finalise writes it back; an
                // empty Molecule3 leaves Use3 false as effacer set it.
                Use3 = true;
                switch (of.Format3)
                {
                    case DataBaseEntry.NOM:
                        Nom3 = of.Molecule3;
                        this.ExecuteValiderNom(3);
                        break;
                    case DataBaseEntry.SMILES:
                        Smile3 = of.Molecule3;
                        this.ExecuteValiderSmile(3);
                        break;

                    case DataBaseEntry.BASE_DE_DONNEES:
                        this.SelectedItem = of.Molecule3;
                        break;
                }

            }


            if (!string.IsNullOrEmpty(of.Molecule4))
            {
                // After populate, reactifEnCours stays at the last slot it filled, so a later
                // database selection made without a ribbon message goes there.
                this.reactifEnCours = 4;
                Use4 = true;
                switch (of.Format4)
                {
                    case DataBaseEntry.NOM:
                        Nom4 = of.Molecule4;
                        this.ExecuteValiderNom(4);
                        break;
                    case DataBaseEntry.SMILES:
                        Smile4 = of.Molecule4;
                        this.ExecuteValiderSmile(4);
                        break;

                    case DataBaseEntry.BASE_DE_DONNEES:
                        this.SelectedItem = of.Molecule4;
                        break;
                }

            }


        }

        /// <summary>
        /// Entry point for editing: keeps a copy of the record, or a new empty record when none is
        /// given, in _reserve so restaure can return to it, then shows the given record. The dialog
        /// only reads that record; edits come out through Finalise.
        /// </summary>
        public void Prepare(OrbitalesFrontieres of)
        {
            if (of != null)
                _reserve = new OrbitalesFrontieres(of);
            else
                _reserve = new OrbitalesFrontieres();

            this.populate(of);
        }

        /// <summary>
        /// Builds a new record from the current fields. For each slot the source is chosen in
        /// order: database name, then Smiles field, then name field; e.g. a slot loaded from the
        /// database and later validated from Smiles has its database name cleared, so it is stored
        /// as SMILES. A slot where all three are empty keeps whatever Molecule and Format the new
        /// record starts with.
        /// </summary>
        public OrbitalesFrontieres Finalise()
        {
            OrbitalesFrontieres of = new OrbitalesFrontieres();

            of.Titre = Titre;


            if (!string.IsNullOrEmpty(molecule1))
            {
                of.Molecule1 = molecule1; of.Format1 = DataBaseEntry.BASE_DE_DONNEES;
            }
            else if (!string.IsNullOrEmpty(Smile1))
            {
                of.Molecule1 = Smile1; of.Format1 = DataBaseEntry.SMILES;
            }
            else if (!string.IsNullOrEmpty(Nom1))
            {
                of.Molecule1 = Nom1; of.Format1 = DataBaseEntry.NOM;
            }

            // The orbital is written for slots 1 and 2 in every case, as "HO" when HO1 is true and
            // "BV" otherwise, even when no molecule was recorded.
            of.OM1 = HO1 ? "HO" : "BV";

            if (!string.IsNullOrEmpty(molecule2))
            {
                of.Molecule2 = molecule2; of.Format2 = DataBaseEntry.BASE_DE_DONNEES;
            }
            else if (!string.IsNullOrEmpty(Smile2))
            {
                of.Molecule2 = Smile2; of.Format2 = DataBaseEntry.SMILES;
            }
            else if (!string.IsNullOrEmpty(Nom2))
            {
                of.Molecule2 = Nom2; of.Format2 = DataBaseEntry.NOM;
            }


            of.OM2 = HO2 ? "HO" : "BV";


            // Optional slot: written only when Use3 is set; otherwise Molecule3 is blanked and OM3
            // and Format3 keep the new record's initial values.
            if (Use3)
            {
                if (!string.IsNullOrEmpty(molecule3))
                {
                    of.Molecule3 = molecule3; of.Format3 = DataBaseEntry.BASE_DE_DONNEES;
                }
                else if (!string.IsNullOrEmpty(Smile3))
                {
                    of.Molecule3 = Smile3; of.Format3 = DataBaseEntry.SMILES;
                }
                else if (!string.IsNullOrEmpty(Nom3))
                {
                    of.Molecule3 = Nom3; of.Format3 = DataBaseEntry.NOM;
                }



                of.OM3 = HO3 ? "HO" : "BV";
            }
            else
            {
                of.Molecule3 = "";
            }

            // Same rule as slot 3, driven by Use4.
            if (Use4)
            {
                if (!string.IsNullOrEmpty(molecule4))
                {
                    of.Molecule4 = molecule4; of.Format4 = DataBaseEntry.BASE_DE_DONNEES;
                }
                else if (!string.IsNullOrEmpty(Smile4))
                {
                    of.Molecule4 = Smile4; of.Format4 = DataBaseEntry.SMILES;
                }
                else if (!string.IsNullOrEmpty(Nom4))
                {
                    of.Molecule4 = Nom4; of.Format4 = DataBaseEntry.NOM;
                }


                of.OM4 = HO4 ? "HO" : "BV";
            }
            else
            {
                of.Molecule4 = "";
            }




            return of;

        }

        #endregion // Properties

    }
}

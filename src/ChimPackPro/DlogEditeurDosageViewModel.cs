/*
 * View model behind the dosage editor. It holds a working Dosage and mirrors its redox flag,
 * imposed pH, graph title and species selection as bindable properties, each of which marks the
 * dialog modified. Finalise pulls volume and contents from the beaker and burette recipients into
 * the working copy and writes the mirrored properties back. It then compiles the Dosage and
 * returns the first item of the mixture check. Analyse runs Finalise, then rebuilds the species
 * selection. Messages tie it to the view: a recipient's "modif" triggers a "finalise" broadcast,
 * Initialise clears the recipients, compound choices go out as "proposeCompose", and restaure
 * sends back the reserved Dosage.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using ChimSol;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using Simulation;
using Composants;

namespace ChimPackPro
{
    public class DlogEditeurDosageViewModel : DlogBaseViewModel
    {
        private RelayCommand<string> doChooseImpl;
        private RelayCommand doInitialiseImpl;

        /// <summary>
        /// Working Dosage, replaced by a new instance built from each value assigned to the Dosage
        /// property.
        /// </summary>
        Dosage dosage;
        bool canDoRedox, doRedox;
        private bool imposePH;
        private double pHImpose;
        private string titreGraphe;
        /// <summary>
        /// Backing store for SelectionEspecesListe; starts as an empty list and is replaced rather
        /// than edited.
        /// </summary>
        private List<DataCheck> selectedItems;
        private RelayCommand checkEspeceClickedImpl;


        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DlogEditeurDosageViewModel()
        {
            dosage = new Dosage();

            doInitialiseImpl = new RelayCommand(doInitialise);
            doChooseImpl = new RelayCommand<string>(doChoose);
            doRedox = false;
            canDoRedox = true;

            Messenger.Default.Register<GenericMessage<string>>(this, doAction);

            SelectionEspecesListe = new List<DataCheck>();

            checkEspeceClickedImpl = new RelayCommand(executeCheckEspeceClicked);
        }

        #region géré par la VM
        public Dosage Dosage
        {
            get
            {
                return dosage;
            }
            set
            {
                {
                    // A null value becomes an empty Dosage; otherwise a new Dosage is built from
                    // the value.
                    dosage = value == null ? new Dosage() : new Dosage(value);
                    // _reserve is what restaure sends back through the messenger.
                    _reserve= new Dosage(value);
                    // Assigning the properties rather than the fields notifies the view, but each
                    // setter sets Modif, which is why Modif is reset to false at the end.
                    DoRedox = dosage.TypeDosage == TypeDosage.REDOX ;
                    ImposePH = dosage.FlagImposePH;
                    PHImpose = dosage.PHImpose;
                    TitreGraphe = dosage.TitreGraphe;

                    // A missing or empty species list leaves the current selection in place rather
                    // than clearing it.
                    if (dosage.SelectionEspeceListe != null && dosage.SelectionEspeceListe.Count> 0)
                    {
                        SelectionEspecesListe = new List<DataCheck>(dosage.SelectionEspeceListe);
                    }
                }
                Modif = false;
            }
        }
        #endregion

        protected override  void restaure()
        {
            // The window's doDosage receives this and assigns it through its own Dosage property,
            // reloading the recipients and calling this setter again.
            Messenger.Default.Send(new GenericMessage<Dosage>(this, (Dosage)_reserve));
        }

        public ICommand CheckEspeceClicked
        {
            get
            {
                return checkEspeceClickedImpl;
            }
        }

        private void executeCheckEspeceClicked()
        {
        }

        /// <summary>
        /// evenement déclencher par les recipients
        /// </summary>
        /// <param name="parametre"></param>
        private void doAction(GenericMessage<string> parametre)
        {
            // Only Recipient senders are handled, so the "finalise" broadcast below and this view
            // model's own "clear" message, which also arrive here, are ignored.
            if (parametre.Sender is Recipient)
            {
                switch (parametre.Content)
                {
                    case "modif":
                        // The window answers "finalise" by calling Finalise with constant update,
                        // so every recipient change is copied into the working Dosage.
                        Messenger.Default.Send(new GenericMessage<string>("finalise")); // pas viser BILAN
                        Modif = true;
                        break;
                }
            }
        }

        public bool Finalise(Recipient becher, Recipient burette, bool andUpdateConstante)
        {
            dosage.VBurette = burette.Volume;
            StringCollection mysc;
            List<Quantite> myl;
            List<bool> mylbool;
            double myvalue;
            // CollectData hands back the volume, a string collection, quantities and flags, passed
            // unchanged to InitialiseWith.
            becher.CollectData(out myvalue, out mysc, out myl, out mylbool);
            dosage.VBecher = myvalue;
            dosage.BecherListe.InitialiseWith(myvalue, mysc, myl, mylbool);

            burette.CollectData(out myvalue, out mysc, out myl, out mylbool);
            dosage.VBurette = myvalue;
            dosage.BuretteListe.InitialiseWith(myvalue, mysc, myl, mylbool);

            // Redox flag and imposed pH are written before Compile; the title and species
            // selection are set after it.
            dosage.TypeDosage = DoRedox ? TypeDosage.REDOX : TypeDosage.NOTREDOX;
            dosage.FlagImposePH = this.ImposePH;
            dosage.PHImpose = this.PHImpose;

            dosage.Compile();
            dosage.TitreGraphe = this.TitreGraphe;
            dosage.SelectionEspeceListe = new List<DataCheck>(this.SelectionEspecesListe);

            // Only the first element of the VerifieMelange tuple is returned.
            return dosage.VerifieMelange().Item1;
        }

        /// <summary>
        /// analyse d'un bécher pour le dosage: seulement les espèces + redox
        /// </summary>
        /// <param name="becher"></param>
        /// <param name="burette"></param>
        public void Analyse(Recipient becher, Recipient burette)
        {
            // Finalising first makes the analysis run on the recipients' current contents.
            Finalise(becher, burette, true);

            List<QuantiteEspeceAq>  especeSolutionListe = new List<QuantiteEspeceAq>();
            List<ReactionAqEntry> reactionAqListe = new List<ReactionAqEntry>();

            dosage.Analyse( DoRedox, ref especeSolutionListe, ref reactionAqListe);

            // A new list is assigned rather than the old one cleared, so the setter raises
            // PropertyChanged; every species found starts checked.
            SelectionEspecesListe = new List<DataCheck>();
            foreach (QuantiteEspeceAq qeaq in especeSolutionListe)
            {
                SelectionEspecesListe.Add(new DataCheck(qeaq.Espece, true));
            }
        }

        #region Commande

        #region Commande Initialise
        /// <summary>   
        /// Cette commande initialise "l'écran de saisie".
        /// </summary>
        public ICommand Initialise
        {
            get { return doInitialiseImpl; }
        }
        private void doInitialise()   // Initialiser T0
        {
            // The working Dosage is cleared, then recipients are told to clear through a "clear"
            // message whose sender is this view model.
            dosage.Effacer(); // Maj Propriété La vue 
            Messenger.Default.Send(new GenericMessage<string>(this, "Recipient", "clear"));
            Modif = true;
        }
        #endregion


        #region Commande Choose
        /// <summary>
        /// permet de proposer un "composé"
        /// </summary>
        public ICommand Choose
        {
            get { return doChooseImpl; }
        }
        private void doChoose(object parametre)
        {
            // A null parameter is ignored; otherwise the string is looked up as a formula and the
            // compound is proposed to listeners.
            if (parametre == null)
                return;

            Compose myc = ChimSolDB.ComposeByFormule((string)parametre);
            Messenger.Default.Send(new GenericMessage<Compose>(this, "proposeCompose", myc));
        }

        public void SelectName(string name)
        {
            // Same lookup as doChoose but without the null check; the keypad buttons call it with
            // their label.
            Compose myc = ChimSolDB.ComposeByFormule(name);
            Messenger.Default.Send(new GenericMessage<Compose>(this, "proposeCompose", myc));
        }
        #endregion

        #endregion

        #region Propriétés
        /// <summary>
        /// effectue la réaction d'oxydo-réduction entre les 2 composants
        /// </summary>
        public bool DoRedox
        {
            get { return doRedox; }
            set
            {
                // Modif is set on every assignment, even with an unchanged value, so loading a
                // Dosage marks it modified until the Dosage setter resets it.
                doRedox = value;
                Modif = true;
                RaisePropertyChanged("DoRedox");
            }
        }

        /// <summary>
        /// impose le pH
        /// </summary>
        public bool ImposePH
        {
            get { return imposePH; }
            set
            {
                imposePH = value;
                Modif = true;
                RaisePropertyChanged("ImposePH");
            }
        }
        /// <summary>
        /// valeur du pH imposé
        /// </summary>
        public double PHImpose
        {
            get { return pHImpose; }
            set
            {
                pHImpose = value;
                Modif = true;
                RaisePropertyChanged("PHImpose");
            }
        }
        public string TitreGraphe
        {
            get { return titreGraphe; }
            set
            {
                titreGraphe = value;
                Modif = true;
                RaisePropertyChanged("TitreGraphe");
            }
        }

        public List<DataCheck> SelectionEspecesListe
        {
            get
            {
                return selectedItems;
            }
            set
            {
                // Unlike the other properties, changing the selection does not set Modif.
                selectedItems = value;
                RaisePropertyChanged("SelectionEspecesListe");
            }
        }
        #endregion
    }
}

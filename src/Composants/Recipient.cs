/*
 * Lists the species and quantities of one container and lets the user add, delete or clear rows.
 * Rows arrive by message: a Dosage targeted "prepareData" loads the becher or burette list chosen
 * by Recipice, a Compose message offers a compound to add, and a "clear" string targeted at
 * "Recipient" empties the list. Each user edit sends "modif" to "dlogDosage", and CollectData
 * reads the rows back out. The Add, Delete and Empty buttons are controlled through dependency
 * properties set by proposeCompose, listBox_SelectionChanged and the click handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using ChimSol;
using System.Collections.Specialized;

namespace Composants
{
    /// <summary>
    /// Interaction logic for Recipient.xaml
    /// </summary>
    public partial class Recipient : GroupBox
    {

        /// <summary>
        /// Typed as object, with false as its default value.
        /// </summary>
        public static readonly DependencyProperty SelectedVolumeProperty =
          DependencyProperty.Register("SelectedVolume", typeof(object),
          typeof(Recipient), new PropertyMetadata(false));

        /// <summary>
        /// Defaults: Add is visible but disabled, Delete is hidden and disabled, and Empty is
        /// disabled. Only the private wrappers below write these properties in this class.
        /// </summary>
        public static readonly DependencyProperty EnableBtnAjouterProperty =
          DependencyProperty.Register("EnableBtnAjouter", typeof(bool),
          typeof(Recipient), new PropertyMetadata(false));

        public static readonly DependencyProperty VisibilityBtnAjouterProperty =
          DependencyProperty.Register("VisibilityBtnAjouter", typeof(Visibility),
          typeof(Recipient), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty VisibilityBtnSupprimerProperty =
          DependencyProperty.Register("VisibilityBtnSupprimer", typeof(Visibility),
          typeof(Recipient), new PropertyMetadata(Visibility.Hidden));


        public static readonly DependencyProperty LabelBtnAjouterProperty =
          DependencyProperty.Register("LabelBtnAjouter", typeof(string),
          typeof(Recipient), new PropertyMetadata("Ajouter"));

        public static readonly DependencyProperty EnableBtnViderProperty =
          DependencyProperty.Register("EnableBtnVider", typeof(bool),
          typeof(Recipient), new PropertyMetadata(false));

        public static readonly DependencyProperty EnableBtnSupprimerProperty =
          DependencyProperty.Register("EnableBtnSupprimer", typeof(bool),
          typeof(Recipient), new PropertyMetadata(false));

        public static readonly DependencyProperty LabelBtnSupprimerProperty =
          DependencyProperty.Register("LabelBtnSupprimer", typeof(string),
          typeof(Recipient), new PropertyMetadata("Supprimer"));

        /// <summary>
        /// Picks the Dosage list that traiteSelection loads: BecherListe for BECHER, BuretteListe
        /// for BURETTE. Any other value loads nothing.
        /// </summary>
        public RECIPIENT Recipice
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the last list given to prepareData, or a new empty one at start.
        /// </summary>
        private SelectionListe melange;
        /// <summary>
        /// Holds a copy of the compound from the last Compose message, or null when there is
        /// nothing to add.
        /// </summary>
        private Compose compose;
        /// <summary>
        /// Index of the selected row, or -1. btnSupprimer_Click removes the row at this index.
        /// </summary>
        private int selectedLine;
        private System.Collections.Specialized.StringCollection volumeListe;

        public Recipient()
        {
            InitializeComponent();
            melange = new SelectionListe();
            compose = null;
            selectedLine = -1;
            VisibilityBtnSupprimer = Visibility.Hidden;
            VisibilityBtnAjouter = Visibility.Visible;
            // A plain Send reaches every registered Recipient, so handlers filter by Target
            // themselves. Compose messages are not filtered and reach every instance.
            Messenger.Default.Register<GenericMessage<Dosage>>(this, traiteSelection);
            Messenger.Default.Register<GenericMessage<Compose>>(this, traiteCompose);
            Messenger.Default.Register<GenericMessage<String>>(this, doAction);
            volumeListe = new StringCollection() {"10", "20", "25", "50", "100"};
        }

        /// <summary>
        /// Acts only on "clear" addressed to "Recipient". It empties the list the same way the
        /// Empty button does, passing null event args.
        /// </summary>
        private void doAction(GenericMessage<String> parametre)
        {
            if (parametre.Target == "Recipient")
            {
                switch (parametre.Content)
                {
                    case "clear":
                            btnVider_Click(parametre.Sender, null);
                            break;
                }
            }
        }

        /// <summary>
        /// Only Target "prepareData" is handled; every other target is ignored.
        /// </summary>
        private void traiteSelection(GenericMessage<Dosage> parametre)
        {
            switch ((String)parametre.Target)
            {
                case "prepareData":
                    {
                        switch (this.Recipice)
                        {
                            case RECIPIENT.BECHER:
                                this.prepareData(parametre.Content.BecherListe);
                                break;
                            case RECIPIENT.BURETTE:
                                this.prepareData(parametre.Content.BuretteListe);
                                break;
                        }
                        break;
                    }
            }


        }


        private void traiteCompose(GenericMessage<Compose> parametre)
        {
            Compose cp = parametre.Content;
            proposeCompose(cp);
        }

        /// <summary>
        /// Clearing the selection can fire listBox_SelectionChanged, which switches to the Delete
        /// view. The two visibility lines after it restore the Add view. null disables Add and
        /// resets its label; otherwise the label becomes "Ajouter " followed by the formula.
        /// </summary>
        private void proposeCompose(Compose cp)
        {
            listBox.SelectedItem = null;
            VisibilityBtnSupprimer = Visibility.Hidden;
            VisibilityBtnAjouter = Visibility.Visible;
            if (cp == null)
            {
                compose = null;
                EnableBtnAjouter = false;
                LabelBtnAjouter = "Ajouter";
            }
            else
            {
                compose = new Compose(cp);
                EnableBtnAjouter = true;
                LabelBtnAjouter = "Ajouter " + compose.Formule;
            }

        }

        /// <summary>
        /// Needs compose to be non-null, and only proposeCompose enables Add, which it does only
        /// when compose is set. A liquid starts at 0.1 mol/L; anything else starts at 1.0 mmol.
        /// Afterwards Add stays disabled until another compound is offered.
        /// </summary>
        private void btnAjouter_Click(object sender, RoutedEventArgs e)
        {
            ControlQuantite cq = new ControlQuantite();
            cq.Compose = compose.Formule;
            cq.Unite = (compose.Etat == JalteNex.ETAT.LIQUIDE) ? "mol/L" : "mmol";
            cq.Concentration = (compose.Etat == JalteNex.ETAT.LIQUIDE) ? 0.1 : 1.0;
            listBox.Items.Add(cq);
            this.EnableBtnVider = true;
            proposeCompose(null);
            Messenger.Default.Send<GenericMessage<string>>(new GenericMessage<string>(this,"dlogDosage","modif"));
        }

        /// <summary>
        /// Expects selectedLine to point to an existing row. Removing the row can fire
        /// listBox_SelectionChanged, so the view state is reset after it.
        /// </summary>
        private void btnSupprimer_Click(object sender, RoutedEventArgs e)
        {
            listBox.Items.RemoveAt(selectedLine);
            listBox.SelectedItem = null;
            VisibilityBtnAjouter = Visibility.Visible;
            VisibilityBtnSupprimer = Visibility.Hidden;
            selectedLine = -1;
            EnableBtnSupprimer = false;
            Messenger.Default.Send<GenericMessage<string>>(new GenericMessage<string>(this, "dlogDosage", "modif"));
        }

        /// <summary>
        /// Also disables Add, so a compound offered earlier has to be offered again before it can
        /// be added.
        /// </summary>
        private void btnVider_Click(object sender, RoutedEventArgs e)
        {
            listBox.Items.Clear();
            VisibilityBtnSupprimer = Visibility.Hidden;
            VisibilityBtnAjouter = Visibility.Visible;
            this.EnableBtnAjouter = false;
            Messenger.Default.Send<GenericMessage<string>>(new GenericMessage<string>(this, "dlogDosage", "modif"));
        }

        /// <summary>
        /// Reads and writes volumeControl.Value directly; the getter casts the value to double.
        /// </summary>
        public double Volume
        {
            get
            {
                return (double)(volumeControl.Value);
            }
            set
            {
                volumeControl.Value = value;
            }
        }

        public object SelectedVolume
        {
            get { return GetValue(SelectedVolumeProperty); }
            set { SetValue(SelectedVolumeProperty, value); }
        }



        private bool EnableBtnAjouter
        {
            get { return (bool)GetValue(EnableBtnAjouterProperty); }
            set { SetValue(EnableBtnAjouterProperty, value); }
        }

        private Visibility VisibilityBtnAjouter
        {
            get { return (Visibility)GetValue(VisibilityBtnAjouterProperty); }
            set { SetValue(VisibilityBtnAjouterProperty, value); }
        }

        private Visibility VisibilityBtnSupprimer
        {
            get { return (Visibility)GetValue(VisibilityBtnSupprimerProperty); }
            set { SetValue(VisibilityBtnSupprimerProperty, value); }
        }


        private string LabelBtnAjouter
        {
            get { return (string)GetValue(LabelBtnAjouterProperty); }
            set { SetValue(LabelBtnAjouterProperty, value); }
        }

        private bool EnableBtnVider
        {
            get { return (bool)GetValue(EnableBtnViderProperty); }
            set { SetValue(EnableBtnViderProperty, value); }
        }

        private bool EnableBtnSupprimer
        {
            get { return (bool)GetValue(EnableBtnSupprimerProperty); }
            set { SetValue(EnableBtnSupprimerProperty, value); }
        }

        private string LabelBtnSupprimer
        {
            get { return (string)GetValue(LabelBtnSupprimerProperty); }
            set { SetValue(LabelBtnSupprimerProperty, value); }
        }



       

        /// <summary>
        /// Any change, even to no selection, switches to the Delete view. Delete is enabled and
        /// named after the row's compound only when the index is valid.
        /// </summary>
        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedLine = ((ListBox)sender).SelectedIndex;
            EnableBtnSupprimer = ((selectedLine >= 0) && (selectedLine < listBox.Items.Count));
            if (selectedLine >= 0)
                LabelBtnSupprimer = "Supprimer " + ((ControlQuantite)listBox.Items[selectedLine]).Compose;
            VisibilityBtnSupprimer = Visibility.Visible;
            VisibilityBtnAjouter = Visibility.Hidden;
        }
        /// <summary>
        /// Replaces all rows with one per Selection, always in mol/L. Each row's concentration is
        /// s.GetC(0, 1.0) and its hidden flag is s.Cache. Empty is enabled only when at least one
        /// row exists, and the volume is taken from the list.
        /// </summary>
        public void prepareData(SelectionListe aMelange)
        {
            listBox.Items.Clear();
            melange = aMelange;
            foreach (ChimSol.Selection s in aMelange)
            {
                ControlQuantite cq = new ControlQuantite();
                cq.Compose = s.Etiquette;
                cq.Unite = "mol/L";
                cq.Concentration = s.GetC(0, 1.0);
                cq.CacheConcentration = s.Cache;
                listBox.Items.Add(cq);
            }

            EnableBtnVider = (listBox.Items.Count > 0);
           
            Volume = aMelange.Volume;
        }
        /// <summary>
        /// Fills three lists in row order, so index i of especesNames, quantites and caches
        /// describes the same row. mol/L rows keep their value as CONCENTRATION_MOLAIRE. Other rows
        /// become CONCENTRATION_MMOL multiplied by 1000, so 1.0 mmol is passed as 1000.0.
        /// </summary>
        public void CollectData(out double volume, out StringCollection especesNames, out List<Simulation.Quantite> quantites, out List<bool> caches)
        {
            volume = Volume;
            especesNames = new StringCollection();
            quantites = new List<Simulation.Quantite>();
            caches = new List<bool>();
            foreach (ControlQuantite cq in listBox.Items)
            {
                especesNames.Add(cq.Compose);
                caches.Add(cq.CacheConcentration);
                if (cq.Unite == "mol/L")
                    quantites.Add(new Simulation.Quantite(Simulation.UNITE.CONCENTRATION_MOLAIRE, cq.Concentration, 0, 0, false));
                else
                    quantites.Add(new Simulation.Quantite(Simulation.UNITE.CONCENTRATION_MMOL, 1000.0*cq.Concentration, 0, 0, false));
            }
        }
    }
}

/*
 * Shows one molecular-orbital information panel whose content comes entirely from MVVM Light
 * messages. The constructor subscribes to GenericMessage<OMInfoMessage>, and traiteOMInfoMessage
 * sends each message with a matching Identifier to the title, the energy boxes, the spinner bounds
 * or the compact layout. User actions go the other way, as SELECT_INDICE, SELECT_BV or SELECT_HO
 * messages carrying the same Identifier. The bloc flag is shared by both directions, so a spinner
 * value pushed in by a message is not echoed back as a selection.
 */
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using JalteNex;

namespace Composants
{
    /// <summary>
    /// Logique d'interaction pour OMInfoBox.xaml
    /// </summary>
    public partial class OMInfoBox : UserControl
    {
        /// <summary>
        /// Set while the control changes Spin_OM itself; Spin_OM_ValueChanged checks it and stays
        /// silent.
        /// </summary>
        private bool bloc;
        /// <summary>
        /// Set by the last ENERGIE_HUCKEL or DELTAFH0 message, and decides how ecrireEnergie
        /// formats later energies. Energies already shown are not rewritten, so the mode message
        /// has to arrive first.
        /// </summary>
        private bool flagHuckel;

        /// <summary>
        /// Messages with a different Identifier are ignored, so several panels can share the
        /// default messenger.
        /// </summary>
        public OMIdentifier Identifier { get; set; }
        

        public OMInfoBox()
        {
            InitializeComponent();
            Messenger.Default.Register<GenericMessage<OMInfoMessage>>(this, traiteOMInfoMessage);
            bloc = false;
            flagHuckel = false;
        }

        /// <summary>
        /// Replaces the whole content of richText with one paragraph. In Hückel mode, -1.5 gives
        /// Grec("a") + " - 1.50 " + Grec("b"), and 0 gives Grec("a") alone. Otherwise the value is
        /// printed in eV with one decimal, so 2.345 becomes "2.3 eV".
        /// </summary>
        private void ecrireEnergie(RichTextBox richText, double valeur)
        {
            string s;
            if (flagHuckel)
                s = RichTextUtil.Grec("a") + (valeur > 0 ? " + " : valeur < 0 ? " - " : "") +
                   (valeur != 0 ? Math.Abs(valeur).ToString("0.00") + " " + RichTextUtil.Grec("b") : "");
            else
                s = valeur.ToString("0.0") + " eV";
            Paragraph par = RichTextUtil.String2Paragraph(s, TextAlignment.Left);
            richText.Document.Blocks.Clear();
            richText.Document.Blocks.Add(par);
        }

        protected void traiteOMInfoMessage(GenericMessage<OMInfoMessage> parametre)
        {
            bool flagInvalidate = false;
            // Messages are dropped until a DataContext is set.
            if (this.DataContext == null) return;
            if (parametre.Content.Identifier != Identifier) return;

            string texte = "";
            Paragraph par = null;
            // Info is cast by target: double for energies and DELTAFH0, string for ENERGIE_HUCKEL,
            // int for indices, bool for AFFICHAGE_MINI. Any other type throws an
            // InvalidCastException.
            switch (parametre.Content.Cible)
            {
                case OMInfoMessageCible.TITRE:
                    titre.Document.Blocks.Clear();
                    titre.Document.Blocks.Add(RichTextUtil.String2Paragraph(parametre.Content.Message, TextAlignment.Center));
                    flagInvalidate = true;
                    break;
                case OMInfoMessageCible.ENERGIE_OM:
                    ecrireEnergie(EnergieOM, (double) parametre.Content.Info);
                    break;
                case OMInfoMessageCible.ENERGIE_HO:
                    ecrireEnergie(EnergieHO, (double)parametre.Content.Info);
                    break;
                case OMInfoMessageCible.ENERGIE_BV:
                    ecrireEnergie(EnergieBV, (double)parametre.Content.Info);
                    break;
                case OMInfoMessageCible.ENERGIE_HUCKEL:
                case OMInfoMessageCible.DELTAFH0:
                    if (parametre.Content.Cible == OMInfoMessageCible.ENERGIE_HUCKEL)
                    {
                        flagHuckel = true;
                        texte = "Energie système "+RichTextUtil.Grec("p")+" : "+(string) parametre.Content.Info;
                    }
                    else
                    {
                        flagHuckel = false;
                        texte = RichTextUtil.GrandeurFormation("H") + " = " + ((double) parametre.Content.Info).ToString("0") + " " +
                                RichTextUtil.KJouleParMole;
                    }
                    par = RichTextUtil.String2Paragraph(texte , TextAlignment.Left);
                    Energie.Document.Blocks.Clear();
                    Energie.Document.Blocks.Add(par);
                    break;
                case OMInfoMessageCible.INDICE_OM:
                    // bloc stops the Spin_OM.Value assignment from coming back as SELECT_INDICE.
                    // An index outside the spinner range changes nothing.
                    bloc = true;
                    if (MathUtil.Entre((int)parametre.Content.Info,Spin_OM.Minimum.Value, Spin_OM.Maximum.Value))
                    {
                        Spin_OM.Value = (int)parametre.Content.Info;
                        // met en evidence BV ou HO
                        BV.Background =
                            (parametre.Content.Message == "BV") ? Brushes.LightBlue : Brushes.Transparent;
                        HO.Background =
                            (parametre.Content.Message == "HO") ? Brushes.LightBlue : Brushes.Transparent;
                    }
                    bloc = false;
                    break;
                case OMInfoMessageCible.INDICE_MIN:
                    // Send the bounds before any index that needs them, because out-of-range
                    // indices are dropped.
                    Spin_OM.Minimum = (int) parametre.Content.Info;
                    break;
                case OMInfoMessageCible.INDICE_MAX:
                    Spin_OM.Maximum = (int)parametre.Content.Info;
                    break;
                case OMInfoMessageCible.AFFICHAGE_MINI:
                    // true collapses the Energie box and the BV and HO rows with their buttons,
                    // leaving the title, EnergieOM and the spinner. false shows them again.
                    Energie.Visibility = ((bool) parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    BV.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    EnergieBV.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    BtnBV.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    HO.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible; 
                    EnergieHO.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    BtnHO.Visibility = ((bool)parametre.Content.Info) ? Visibility.Collapsed : Visibility.Visible;
                    break;

            }

            if (flagInvalidate)
                this.InvalidateVisual();
        }

        /// <summary>
        /// Forwards a user-chosen index as SELECT_INDICE, unless bloc shows the change came from
        /// INDICE_OM.
        /// </summary>
        private void Spin_OM_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (bloc) return;
            var message = new OMInfoMessage()
            {
                Identifier = this.Identifier,
                Cible = OMInfoMessageCible.SELECT_INDICE,
                Info = e.NewValue
            };
            Messenger.Default.Send(new GenericMessage<OMInfoMessage>(message));
        }

        /// <summary>
        /// MVVM Light sends synchronously, so bloc covers any spinner change made while the request
        /// is handled. An INDICE_OM handled in that time clears bloc when it finishes.
        /// </summary>
        private void BtnBV_Click(object sender, RoutedEventArgs e)
        {
            bloc = true;
            var message = new OMInfoMessage()
            {
                Identifier = this.Identifier,
                Cible = OMInfoMessageCible.SELECT_BV,
            };
            Messenger.Default.Send(new GenericMessage<OMInfoMessage>(message));
            bloc = false;
        }

        /// <summary>
        /// Same as BtnBV_Click, with SELECT_HO.
        /// </summary>
        private void BtnHO_Click(object sender, RoutedEventArgs e)
        {
            bloc = true;
            var message = new OMInfoMessage()
            {
                Identifier = this.Identifier,
                Cible = OMInfoMessageCible.SELECT_HO,
            };
            Messenger.Default.Send(new GenericMessage<OMInfoMessage>(message));
            bloc = false;

        }
    }
}

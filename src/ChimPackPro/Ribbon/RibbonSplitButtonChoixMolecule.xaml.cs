using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;


namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Logique d'interaction pour RibbonSplitButtonChoixMolecule.xaml
    /// </summary>
    public partial class RibbonSplitButtonChoixMolecule : RibbonSplitButton
    {
        /// <summary>
        /// InitializeComponent creates btnEditeurMol1 and attaches the DropDownOpened handler
        /// declared in the XAML.
        /// </summary>
        public RibbonSplitButtonChoixMolecule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fires only when the drop-down part opens. The Name set where the button is placed tells
        /// listeners which chooser opened; the message is sent on every opening.
        /// </summary>
        private void RibbonSplitButton_DropDownOpened(object sender, EventArgs e)
        {
            //ici on envoie un message pour dire qu'on vient d'ouvrir le RibbonSplitButton
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage { Message = this.Name }));
        }
    }
}

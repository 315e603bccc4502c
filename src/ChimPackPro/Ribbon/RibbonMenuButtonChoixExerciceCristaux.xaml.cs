using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixExerciceCristaux.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixExerciceCristaux : RibbonMenuButton
    {
        /// <summary>
        /// InitializeComponent attaches the DropDownOpened handler declared in the XAML, so no
        /// message is sent if this call is removed.
        /// </summary>
        public RibbonMenuButtonChoixExerciceCristaux()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every opening, so listeners can refill the menu each time. The Name set where
        /// the button is placed is the key that tells listeners which menu opened.
        /// </summary>
        private void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            //ici on envoie un message pour dire qu'on vient d'ouvrir le RibbonMenuButton
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage { Message = this.Name }));
        }
    }
}

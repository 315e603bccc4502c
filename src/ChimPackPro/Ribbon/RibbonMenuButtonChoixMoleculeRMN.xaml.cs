/*
 * Code-behind for a ribbon menu button whose handler posts its Name as a RibbonMessage through the
 * default Messenger.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixMoleculeRMN.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixMoleculeRMN : RibbonMenuButton
    {
        public RibbonMenuButtonChoixMoleculeRMN()
        {
            InitializeComponent();
        }

        void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // A receiver registered for GenericMessage<RibbonMessage> gets the button as sender
            // and its Name in Message, which is the value to match on.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage() { Message = this.Name }));
        }
    }
}

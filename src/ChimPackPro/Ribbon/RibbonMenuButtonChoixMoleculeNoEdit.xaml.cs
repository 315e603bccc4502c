/*
 * Code-behind for a ribbon menu button that, apart from building its markup, only publishes its
 * Name through the default Messenger.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixMoleculeNoEdit.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixMoleculeNoEdit : RibbonMenuButton
    {
        public RibbonMenuButtonChoixMoleculeNoEdit()
        {
            InitializeComponent();
        }

        void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // Each call wraps a new RibbonMessage in a GenericMessage, with this button as sender,
            // so receivers can match its Name.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage() { Message = this.Name }));
        }
    }
}

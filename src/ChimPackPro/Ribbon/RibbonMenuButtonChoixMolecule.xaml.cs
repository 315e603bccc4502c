/*
 * A ribbon menu button that announces itself on the MVVM Light default messenger, identified by
 * its element name, whenever its drop-down handler runs.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

using TelriTia;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Logique d'interaction pour RibbonMenuButtonChoixMolecule.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixMolecule : RibbonMenuButton
    {
        public RibbonMenuButtonChoixMolecule()
        {
            InitializeComponent();
        }

        private void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // Only recipients registered for GenericMessage<RibbonMessage> receive this, and they
            // can tell buttons apart only by the Name carried inside.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage { Message = this.Name }));// message de type RibbonMessage
        }
    }
}

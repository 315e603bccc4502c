/*
 * Code-behind for a ribbon menu button that, besides loading its markup, only broadcasts its own
 * name whenever this handler runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixBibliothequeCristaux.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixBibliothequeCristaux : RibbonMenuButton
    {
        public RibbonMenuButtonChoixBibliothequeCristaux()
        {
            InitializeComponent();
        }

        void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // Every receiver registered on Messenger.Default for GenericMessage<RibbonMessage>
            // gets this message, with the button as sender and its Name as Message.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage() { Message = this.Name }));
        }
    }
}

/*
 * Code-behind for a ribbon menu button whose only added behaviour is to announce its Name when the
 * handler below runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixExerciceCycle.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixExerciceCycle : RibbonMenuButton
    {
        public RibbonMenuButtonChoixExerciceCycle()
        {
            InitializeComponent();
        }

        void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // The message goes through the default MvvmLight Messenger, so receivers tell which
            // button sent it by comparing Message with a control name.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage() { Message = this.Name }));
        }
    }
}

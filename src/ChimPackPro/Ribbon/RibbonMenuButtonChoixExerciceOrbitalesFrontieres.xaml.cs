/*
 * Code-behind for a ribbon menu button that sends a RibbonMessage carrying its own Name through
 * the default Messenger from its handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixExerciceOrbitalesFrontieres.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixExerciceOrbitalesFrontieres : RibbonMenuButton
    {
        public RibbonMenuButtonChoixExerciceOrbitalesFrontieres()
        {
            InitializeComponent();
        }

        void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // The sender is this button and Message holds its Name, so one receiver can serve
            // several ribbon buttons and branch on that text.
            Messenger.Default.Send(new GenericMessage<RibbonMessage>(this, new RibbonMessage() { Message = this.Name }));
        }
    }
}

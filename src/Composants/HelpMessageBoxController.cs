/*
 * View model for the help banner text. It starts empty and raises PropertyChanged for Message on
 * every assignment, whether the value changed or not.
 */
using System;

using GalaSoft.MvvmLight;

namespace Composants
{
    public class HelpMessageBoxController : ViewModelBase
    {
        
		private String message;
        public String Message
        {
            get { return message; }
            set { message = value; RaisePropertyChanged("Message"); }
        }

        public HelpMessageBoxController()
        {
            Message = ""; 
        }  
    }
}

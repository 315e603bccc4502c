/*
 * View model holding the banner text. It starts empty and raises PropertyChanged for Message on
 * every assignment, even when the value is unchanged.
 */
using System;

using GalaSoft.MvvmLight;

namespace Composants
{
    public class GlobalMessageBoxController : ViewModelBase
    {
        
		private String message;
        public String Message
        {
            get { return message; }
            set { message = value; RaisePropertyChanged("Message"); }
        }

        public GlobalMessageBoxController()
        {
            Message = ""; 
        }  
    }
}

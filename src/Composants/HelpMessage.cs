/*
 * Help text addressed to one HelpIdentifier target, with a display time of s whole seconds; 0
 * shows it until it is replaced.
 */
using System;

namespace Composants
{
    public class HelpMessage
    {
        public HelpMessage(String msg, HelpIdentifier helpCible, int s = 0)
        {
            Message = msg;
            Time = new TimeSpan(0, 0, s);
            HelpIdentifier = helpCible;
        }

        public String Message { get; set; }

        public TimeSpan Time { get; set; }

        public HelpIdentifier HelpIdentifier { get; set; }
        
    }
}

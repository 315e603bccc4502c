/*
 * Banner message made of the text plus a display time of s whole seconds, where 0 means untimed.
 */
using System;

namespace Composants
{
    public class GlobalMessage
    {
        public GlobalMessage(String msg, int s = 0)
        {
            Message = msg;
            Time = new TimeSpan(0, 0, s);
        }

        public String Message { get; set; }

        public TimeSpan Time { get; set; }

        
    }
}

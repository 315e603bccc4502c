/*
 * Rappel variants that draw only the vertical guide line or only the horizontal one.
 */
using System.Windows;
using JalteNex;
namespace EvroZa
{
    public class VerticalRappel : Rappel
    {
        public VerticalRappel(Point pt, Point digits) : base(pt, digits, true, false) {}
    }

    public class HorizontalRappel : Rappel
    {
        public HorizontalRappel(Point pt, Point digits) : base(pt, digits, false, true) {}
    }
}

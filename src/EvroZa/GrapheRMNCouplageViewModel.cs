/*
 * Behaves as GrapheRMNViewModel; the constructor only forwards the identifier.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvroZa
{
    public class GrapheRMNCouplageViewModel : GrapheRMNViewModel
    {
        public GrapheRMNCouplageViewModel(string identifier) : base(identifier)
        { }

    }
}

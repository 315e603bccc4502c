using System.Windows.Controls;

namespace Composants
{
    /// <summary>Bouton radio des boîtes de choix des axes</summary>
    public class ADRadioButton : RadioButton
    {
    }
}

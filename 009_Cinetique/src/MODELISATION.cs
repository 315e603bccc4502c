using System.Windows;
using System.Windows.Controls;

namespace Cinetique
{
    /// <summary>
    /// Model mechanisms offered, named after their species pattern.
    /// </summary>
    public enum MODELISATION
    {
        AdB,
        AeB,
        AdBdC,
        AdBAdC,
    }
}

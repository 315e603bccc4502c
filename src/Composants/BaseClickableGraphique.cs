using System.Windows;


namespace Composants
{
}

using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;

namespace Composants
{
}

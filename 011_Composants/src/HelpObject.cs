using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using Util;

namespace Composants
{
}

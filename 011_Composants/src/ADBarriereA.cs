using System.Windows;
using System.Windows.Controls;
using Util;
namespace Composants
{
}

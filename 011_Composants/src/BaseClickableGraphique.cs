using System.Windows;

using Util;

namespace Composants
{
}

// Stand-in for the ExtendedGrid control library, which no registry serves: a plain DataGrid.
using System.Windows.Controls;

namespace ExtendedGrid.ExtendedGridControl
{
    public class ExtendedDataGrid : DataGrid
    {
    }
}

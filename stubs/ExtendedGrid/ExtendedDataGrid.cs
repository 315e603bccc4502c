// Stand-in for the ExtendedGrid control library, which no registry serves: a plain DataGrid whose
// generated columns also bind column names such as "[CH3COOH]" or "n(Na+)".
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Data;

namespace ExtendedGrid.ExtendedGridControl
{
    public partial class ExtendedDataGrid : DataGrid
    {
        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            base.OnAutoGeneratingColumn(e);
            // A binding path reads . / [ ] ( ) ^ as path syntax: escape them with ^.
            if (e.Column is DataGridBoundColumn column)
                column.Binding = new Binding(Regex.Replace(e.PropertyName, @"[./\[\]()^]", "^$0"));
        }
    }
}

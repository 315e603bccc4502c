// Stand-in for the ExtendedGrid control library's table exports: the rows of the grid's DataTable
// written as CSV, as an Excel XML workbook (SpreadsheetML), or as a PDF table through PDFsharp.
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using ExtendedGrid.Classes;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace ExtendedGrid.Classes
{
    public enum ExcelTableStyle { None }
}

namespace ExtendedGrid.ExtendedGridControl
{
    public partial class ExtendedDataGrid
    {
        DataTable table()
        {
            return ItemsSource as DataTable ?? (ItemsSource as DataView)?.ToTable() ?? new DataTable();
        }

        static string texte(object valeur)
        {
            return System.Convert.ToString(valeur, CultureInfo.CurrentCulture);
        }

        public void ExportToCsv(string titre, string fileName, bool avecEntetes)
        {
            DataTable t = table();
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            StringBuilder sb = new StringBuilder();
            if (avecEntetes)
                sb.AppendLine(string.Join(sep, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in t.Rows)
                sb.AppendLine(string.Join(sep, row.ItemArray.Select(texte)));
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        public void ExportToExcel(string titre, string fileName, ExcelTableStyle style, bool avecEntetes)
        {
            DataTable t = table();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            sb.AppendLine("<Worksheet ss:Name=\"" + SecurityElement.Escape(titre) + "\"><Table>");
            if (avecEntetes)
                sb.AppendLine("<Row>" + string.Concat(t.Columns.Cast<DataColumn>().Select(c => cellule(c.ColumnName))) + "</Row>");
            foreach (DataRow row in t.Rows)
                sb.AppendLine("<Row>" + string.Concat(row.ItemArray.Select(cellule)) + "</Row>");
            sb.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        static string cellule(object valeur)
        {
            bool nombre = valeur is double || valeur is float || valeur is int || valeur is long || valeur is decimal;
            string v = nombre ? System.Convert.ToString(valeur, CultureInfo.InvariantCulture) : SecurityElement.Escape(texte(valeur));
            return "<Cell><Data ss:Type=\"" + (nombre ? "Number" : "String") + "\">" + v + "</Data></Cell>";
        }

        public void ExportToPdf(string titre, string fileName, ExcelTableStyle style, bool avecEntetes)
        {
            DataTable t = table();
            XFont font = new XFont("Arial", 9);
            PdfDocument document = new PdfDocument();
            document.Info.Title = titre;
            const double marge = 40, hauteurLigne = 14;
            PdfPage page = null;
            XGraphics gfx = null;
            double y = 0, largeur = 0;
            void ligne(object[] valeurs)
            {
                if (page == null || y > page.Height.Point - marge)
                {
                    gfx?.Dispose();
                    page = document.AddPage();
                    gfx = XGraphics.FromPdfPage(page);
                    largeur = (page.Width.Point - 2 * marge) / System.Math.Max(1, t.Columns.Count);
                    gfx.DrawString(titre, font, XBrushes.Black, marge, marge);
                    y = marge + 2 * hauteurLigne;
                }
                for (int i = 0; i < valeurs.Length; i++)
                    gfx.DrawString(texte(valeurs[i]), font, XBrushes.Black, marge + i * largeur, y);
                y += hauteurLigne;
            }
            if (avecEntetes)
                ligne(t.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName).ToArray());
            foreach (DataRow row in t.Rows)
                ligne(row.ItemArray);
            if (page == null)
                document.AddPage();
            gfx?.Dispose();
            document.Save(fileName);
        }
    }
}

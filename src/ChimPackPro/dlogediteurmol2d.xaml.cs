/*
 * Dialog for drawing a molecule, with a periodic-table style grid of element buttons. The
 * constructor lays out one ElementButton per element, and a click passes that button's symbol and
 * Z to the view model's 2D editor. Mol2D loads a molecule through the view model's Prepare and
 * reads the edited one back through Finalise2D.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TelriTia;
using Classification;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for dlogEditeurMol2D.xaml
    /// </summary>
    public partial class DlogEditeurMol2D : System.Windows.Controls.Ribbon.RibbonWindow
    {
        /// <summary>
        /// One button per element, indexed from 0, while each button's Z starts at 1.
        /// </summary>
        ElementButton[] btn;
        public DlogEditeurMol2D()
        {
            InitializeComponent();
            prepareClassification();
        }
        public TelriTia.TelbeTra Mol2D
        {
            get
            {
                return (DataContext as DlogEditeurMol2DViewModel).Finalise2D();
            }
            set
            {
                (DataContext as DlogEditeurMol2DViewModel).Prepare(value);
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        /// <summary>
        /// Builds an 18-column, 9-row grid. For each z from 0 to NB_ELEMENT - 1 it then creates a
        /// button for Z = z + 1, with the symbol as content. position returns the row and column
        /// counted from 1, hence the -1 when placing: a button at row 1, column 18 lands in grid
        /// row 0, column 17.
        /// </summary>
        private void prepareClassification()
        {
            for (int i = 0; i < 18; i++)
            {
                gridClassification.ColumnDefinitions.Add(new ColumnDefinition());
            }
            for (int i = 0; i < 9; i++)
            {
                gridClassification.RowDefinitions.Add(new RowDefinition());
            }
            btn = new ElementButton[ClassificationUtil.NB_ELEMENT];
            int z;
            string symb;
            int ligne = 0;
            int colonne = 0;
            Classification.ClassificationUtil.BLOC bloc = default(Classification.ClassificationUtil.BLOC);
            for (z = 0; z < ClassificationUtil.NB_ELEMENT; z++)
            {
                btn[z] = new ElementButton(z + 1);
                symb = Classification.ClassificationDB.SymbolByZ(z + 1);
                btn[z].Name = "btn_" + z.ToString();
                btn[z].Content = symb;
                btn[z].Click += new RoutedEventHandler(btn_Click);
                btn[z].Margin = new Thickness(2);
                btn[z].VerticalAlignment = VerticalAlignment.Stretch;
                btn[z].HorizontalAlignment = HorizontalAlignment.Stretch;
                Classification.ClassificationUtil.position(z + 1, out ligne, out colonne, out bloc);
                btn[z].Ligne = ligne;
                btn[z].Colonne = colonne;
                btn[z].Bloc = bloc;
                Grid.SetColumn(btn[z], btn[z].Colonne - 1);
                Grid.SetRow(btn[z], btn[z].Ligne - 1);
                gridClassification.Children.Add(btn[z]);
            }
        }


        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // Content is the symbol set in prepareClassification, so the view model receives the
            // symbol together with the matching Z.
            ElementButton btn = sender as ElementButton;
            (DataContext as DlogEditeurMol2DViewModel).Mol2DVM.SelectAtom(btn.Content as string, btn.Z);
        }
    }
}

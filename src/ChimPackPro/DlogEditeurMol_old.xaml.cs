/*
 * Shows a molecule editor window with a periodic-table grid of element buttons and relays editing
 * work to the view model held in DataContext. The constructor builds 111 buttons in an 18 by 9
 * grid, and a click passes the element's symbol and atomic number to the view model's
 * Mol2DVM.SelectAtom. Through the default MvvmLight messenger the window handles DlogMessage2
 * requests, each cast back to its sending view model, to open library, file-open and file-save
 * dialogs. The Mol property hands a molecule in through Prepare and takes the result out through
 * Finalise, so DataContext must hold a DlogEditeurMol_oldViewModel before it is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Classification;
using EvroZa;
using Simulation;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using TelbeTra;
using GalaSoft.MvvmLight.Messaging;
using ChimPackPro.DataBase;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurMol_old.xaml
    /// </summary>
    public partial class DlogEditeurMol_old : RibbonWindow
    {
              
        /// <summary>
        /// Element buttons indexed by atomic number minus one, so btn[0] is Z = 1.
        /// </summary>
        private ElementButton[] btn;

        public DlogEditeurMol_old()
        {

            InitializeComponent();

            this.prepareClassification();

            // Every GenericMessage<DlogMessage2> on the default messenger reaches parseDlog, which
            // expects the message Sender to be the editor view model.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2>>(this, parseDlog);
        }

        public Mol Mol
        {
            get { 
               // Reading Mol has side effects: it empties the 3D view's children, then returns
               // whatever Finalise builds.
               molView3D.View.Children.Clear();
               return (this.DataContext as DlogEditeurMol_oldViewModel).Finalise(); 
            }
            set { (this.DataContext as DlogEditeurMol_oldViewModel).Prepare(value); }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was opened with ShowDialog.
            this.DialogResult = true;
        }

        private void prepareClassification()
        {
            // 18 columns and 9 rows; ClassificationUtil.position supplies the cell for each
            // element.
            for (int i = 0; i < 18; i++)
            {
                this.gridClassification.ColumnDefinitions.Add(new ColumnDefinition());
            }
            for (int i = 0; i < 9; i++)
            {
                this.gridClassification.RowDefinitions.Add(new RowDefinition());
            }

            this.btn = new ElementButton[111];

            // Z runs from 1 to 111; for i = 0, Z = 1 and the button is named btn_0, since the name
            // uses the index rather than Z.
            for (int i = 0; i < 111; i++)
            {
                int z = i + 1;
                this.btn[i] = new ElementButton(z);
                string symbole = ClassificationDB.SymbolByZ(z);
                this.btn[i].Name = "btn_" + i;
                this.btn[i].Content = symbole;
                this.btn[i].Click += new RoutedEventHandler(btn_Click);
                this.btn[i].Margin = new Thickness(2d);
                this.btn[i].VerticalAlignment = VerticalAlignment.Stretch;
                this.btn[i].HorizontalAlignment = HorizontalAlignment.Stretch;
                int colonne = 0, ligne = 0;
                ClassificationUtil.BLOC bloc = default(ClassificationUtil.BLOC);
                ClassificationUtil.position(z, ref ligne, ref colonne, ref bloc);
                this.btn[i].Ligne = ligne;
                this.btn[i].Colonne = colonne;
                this.btn[i].Bloc = bloc;
                // position returns 1-based row and column, while Grid cells start at 0, hence the
                // minus one.
                Grid.SetColumn(this.btn[i], colonne - 1);
                Grid.SetRow(this.btn[i], ligne - 1);
                this.gridClassification.Children.Add(this.btn[i]);
            }

        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // Content holds the symbol from SymbolByZ set in prepareClassification, so the string
            // cast matches it.
            ElementButton button = sender as ElementButton;

            (this.DataContext as DlogEditeurMol_oldViewModel).Mol2DVM.SelectAtom((string)button.Content, button.Z);
        }

        private void parseDlog(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2> parametre)
        {
            // Message values not listed below are ignored.
            switch (parametre.Content)
            {
               
                case DlogMessage2.DlogAjouterMolBibliotheque:
                    this.dlogAjouterMolBibliotheque(parametre);
                    break;

                 

                case DlogMessage2.DlogAjouterMolFichier:
                    this.dlogAjouterMolFichier(parametre);
                    break;

                case DlogMessage2.DlogOuvrirMolFichier:
                    this.dlogOpenMol(parametre);
                    break;
            }
        }

        private void dlogAjouterMolBibliotheque(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2> parametre)
        {
            // The true argument marks the library variant; dlogAjouterMolFichier passes false.
            DlogCreateBibliothequeMol dlogCreateBibliothequeMol = new DlogCreateBibliothequeMol(true);

            // The dialog starts from the editor's current molecule only when there is one.
            if ((parametre.Sender as DlogEditeurMol_oldViewModel).Mol != null)
            {
                dlogCreateBibliothequeMol.Mol = (parametre.Sender as DlogEditeurMol_oldViewModel).Mol;
            }

            dlogCreateBibliothequeMol.Owner = this;
            dlogCreateBibliothequeMol.ShowDialog();

            if (dlogCreateBibliothequeMol.DialogResult.Value)
            {
                // A new Mol is built from the dialog's molecule before it is stored and its
                // Dossier is used to refresh the library.
                Mol molecule = new Mol(dlogCreateBibliothequeMol.Mol);

                ChimPackDB.Add(molecule, false);

                (parametre.Sender as DlogEditeurMol_oldViewModel).UpdateBibliotheque(molecule.Dossier);
            }
        }

        private void dlogAjouterMolFichier(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2> parametre)
        {
            DlogCreateBibliothequeMol dlogCreateBibliothequeMol = new DlogCreateBibliothequeMol(false);

            if ((parametre.Sender as DlogEditeurMol_oldViewModel).Mol != null)
            {
                dlogCreateBibliothequeMol.Mol = (parametre.Sender as DlogEditeurMol_oldViewModel).Mol;
            }

            dlogCreateBibliothequeMol.Owner = this;
            dlogCreateBibliothequeMol.ShowDialog();

            if (dlogCreateBibliothequeMol.DialogResult.Value)
            {
                // The molecule is copied, loaded into the editor with Prepare, and then the user
                // is asked where to save it.
                Mol molecule = new Mol(dlogCreateBibliothequeMol.Mol);

                (parametre.Sender as DlogEditeurMol_oldViewModel).Prepare(molecule);

                this.dlogSaveMol(parametre);
            }
        }

        private void dlogOpenMol(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2> parametre)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".cpm";
            // The three filters offer .cpm, .mol and any file; DefaultExt is added when the typed
            // name has no extension.
            dlg.Filter = "Format ChimPack cpm (.cmp)|*.cpm|Format Mol (.mol)|*.mol |Autre format |*.*";

            // Load is called only when the user confirms a file; cancelling leaves the editor
            // unchanged.
            Nullable<bool> result = dlg.ShowDialog();


            // Load the selected file 
            if (result == true)
            {
                // Open document 
                string filename = dlg.FileName;

                (parametre.Sender as DlogEditeurMol_oldViewModel).Load(filename);
            }
        }

        private void dlogSaveMol(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage2> parametre)
        {
            // Save runs only after the user confirms a path; the suggested name is "Molécule" with
            // the .cpm extension.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "Molécule"; // Default file name
            dlg.DefaultExt = ".cpm"; // Default file extension
            dlg.Filter = "Format ChimPack (.cmp)|*.cpm"; // Filter files by extension

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                string filename = dlg.FileName;

                (parametre.Sender as DlogEditeurMol_oldViewModel).Save(filename);
            }
        }
    }
}

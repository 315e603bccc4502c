/*
 * Runs the molecule editor dialog: it builds a periodic-table grid of element buttons whose clicks
 * pass the symbol and atomic number to the view model held in DataContext. It also listens on the
 * MVVM Light messenger for DlogMessage2 requests and answers them with child dialogs or file
 * pickers. Each request expects the message sender to be the DlogEditeurMolViewModel, which is
 * cast back to load, save, prepare or refresh data. The Mol property hands the molecule in through
 * Prepare and reads it back through Finalise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;

using TelbeTra;
using Classification;

using ChimPackPro.DataBase;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using Microsoft.Win32;

using Simulation;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurMol.xaml
    /// </summary>
    public partial class DlogEditeurMol
    {
        /// <summary>
        /// One button per element, indexed by atomic number minus one, so btn[0] is Z = 1.
        /// </summary>
        private ElementButton[] btn; // matrice pour les boutons des éléments

        /// <summary>
        /// muter la propriété Mol de la vue par laquelle nous passons dans le DataContext
        /// </summary>
        public Mol Mol
        {
            // Each read clears the 3D view's children before finalising, so reading twice also
            // clears the view twice.
            get
            {
                molView3D.View.Children.Clear();
                return ((DlogEditeurMolViewModel)DataContext).Finalise();
            }
            set
            {
                ((DlogEditeurMolViewModel)DataContext).Prepare(value);
            }
        }

        public DlogEditeurMol()
        {
            InitializeComponent();

            prepareClassification();

            // Registration ties this window to the default messenger, so the Closed handler below
            // must unregister it or a closed dialog would keep receiving requests.
            Messenger.Default.Register<GenericMessage<DlogMessage2>>(this, parseDlog);
            this.Closed += (s, e) => Messenger.Default.Unregister(this);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes a window shown with ShowDialog and reports
            // acceptance to the caller.
            DialogResult = true;
        }

        /// <summary>
        /// prépare le tableau de classification périodique à hauteur
        /// de 18 colonnes et 9 lignes
        /// </summary>
        private void prepareClassification()
        {
            // création de la grille de 18 colonnes et 9 lignes
            for (int i = 0; i < 18; i++)
                gridClassification.ColumnDefinitions.Add(new ColumnDefinition());
            // Nine rows by eighteen columns; positions from ClassificationUtil are 1-based and
            // shifted down when placed.
            for (int i = 0; i < 9; i++)
                gridClassification.RowDefinitions.Add(new RowDefinition());

            // les boutons
            btn = new ElementButton[ClassificationUtil.NB_ELEMENT];
            for (int i = 0; i < ClassificationUtil.NB_ELEMENT; i++)
            {
                // For example, i = 0 gives Z = 1, the name "btn_0" and the symbol looked up for Z
                // = 1.
                int Z = i + 1;

                btn[i] = new ElementButton(Z);
                string symbole = ClassificationDB.SymbolByZ(Z);
                btn[i].Name = "btn_" + i;
                btn[i].Content = symbole;
                btn[i].Click += btn_Click;
                btn[i].Margin = new Thickness(2);
                btn[i].VerticalAlignment = VerticalAlignment.Stretch;
                btn[i].HorizontalAlignment = HorizontalAlignment.Stretch;

                ClassificationUtil.BLOC bloc;
                int ligne;
                int colonne;

                ClassificationUtil.position(Z, out ligne, out colonne, out bloc);
                btn[i].Ligne = ligne;
                btn[i].Colonne = colonne;
                btn[i].Bloc = bloc;

                // Grid indices are 0-based, so ligne 1 and colonne 1 land in row 0, column 0.
                Grid.SetColumn(btn[i], colonne - 1);
                Grid.SetRow(btn[i], ligne - 1);

                gridClassification.Children.Add(btn[i]);
            }
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // Content holds the symbol set when the button was built, so it is passed back as a
            // string with the button's Z.
            ElementButton btn = sender as ElementButton;
            ((DlogEditeurMolViewModel)DataContext).SelectAtom((string)btn.Content, btn.Z);
        }

        private void parseDlog(GenericMessage<DlogMessage2> parametre)
        {
            // Message values without a case here are ignored.
            switch (parametre.Content)
            {
                case DlogMessage2.DlogAjouterMolBibliotheque:
                    dlogAjouterMolBibliotheque(parametre);
                    break;
                case DlogMessage2.DlogAjouterMolFichier:
                    dlogAjouterMolFichier(parametre);
                    break;
                case DlogMessage2.DlogOuvrirMolFichier:
                    dlogOpenMol(parametre);
                    break;
            }
        }

        /// <summary>
        /// Library flow: the creation dialog is prefilled with the view model's current molecule if
        /// there is one; on acceptance a new Mol is built from it, added to ChimPackDB and the view
        /// model's library is refreshed for that molecule's Dossier.
        /// </summary>
        private void dlogAjouterMolBibliotheque(GenericMessage<DlogMessage2> parametre)
        {
            DlogCreateBibliothequeMol dlogCreateMol = new DlogCreateBibliothequeMol(true);
            if(((DlogEditeurMolViewModel)parametre.Sender).Mol !=  null)
            {
                dlogCreateMol.Mol = ((DlogEditeurMolViewModel)parametre.Sender).Mol;
            }

            dlogCreateMol.Owner = this;

            dlogCreateMol.ShowDialog();

            if(dlogCreateMol.DialogResult.Value)
            {
                Mol mol = new Mol(dlogCreateMol.Mol);

                ChimPackDB.Add(mol, false);

                ((DlogEditeurMolViewModel)parametre.Sender).UpdateBibliotheque(mol.Dossier);
            }
        }

        private void dlogAjouterMolFichier(GenericMessage<DlogMessage2> parametre)
        {
            // File flow: same dialog built with false; on acceptance the view model is prepared
            // with the new molecule before the save picker opens.
            DlogCreateBibliothequeMol dlogCreateMol = new DlogCreateBibliothequeMol(false);
            if (((DlogEditeurMolViewModel)parametre.Sender).Mol != null)
            {
                dlogCreateMol.Mol = ((DlogEditeurMolViewModel)parametre.Sender).Mol;
            }

            dlogCreateMol.Owner = this;

            dlogCreateMol.ShowDialog();

            if (dlogCreateMol.DialogResult.Value)
            {
                Mol mol = new Mol(dlogCreateMol.Mol);

                ((DlogEditeurMolViewModel)parametre.Sender).Prepare(mol);

                // The file is written through the view model's Save, from the molecule just
                // confirmed.
                dlogSaveMol(parametre);
            }
        }

        private void dlogOpenMol(GenericMessage<DlogMessage2> parametre)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".cpm";
            // Filter entries are description|pattern pairs, giving three choices with .cpm as
            // default extension.
            dlg.Filter = "Format ChimPack cpm (.cmp)|*.cpm|Format Mol (.mol)|*.mol |Autre format |*.*";

            // ShowDialog returns a nullable bool, so only an explicit true loads; cancelling
            // leaves the view model unchanged.
            if (dlg.ShowDialog() == true)
            {
                string fichier = dlg.FileName;
                ((DlogEditeurMolViewModel)parametre.Sender).Load(fichier);
            }
        }

        private void dlogSaveMol(GenericMessage<DlogMessage2> parametre)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "Molécule"; // default file name
            dlg.DefaultExt = ".cpm";
            dlg.Filter = "Format ChimPack (.cmp)|*.cpm";

            // Save runs only when the user confirms a file name.
            if (dlg.ShowDialog() == true)
            {
                string fichier = dlg.FileName;
                ((DlogEditeurMolViewModel)parametre.Sender).Save(fichier);
            }
        }
    }
}

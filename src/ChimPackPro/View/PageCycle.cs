/*
 * Builds a WPF page with four molecule views and a central StepReaction control, and keeps their
 * visibility and text in step with a PageCycleViewModel. construct lays out a GridSolution, a
 * splitter and a user grid. The user grid's outer columns hold molView and molView2, and its
 * middle column stacks infoLabel, molView3, stepReaction and molView4. Each molecule view shares
 * its grid cell with a red message label, and Vm_PropertyChanged toggles each pair so that either
 * the view or its label is shown. Property names it does not handle are passed on to the base
 * class.
 */
using TelbeTra;
using Composants;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ChimPackPro.View
{
    public class PageCycle : PageBaseGrapheMol
    {
        /// <summary>
        /// Middle-column control spanning the two 120-pixel rows and the 10-pixel gap between them;
        /// Vm_PropertyChanged feeds it the input list, the output list and the step label.
        /// </summary>
        protected StepReaction stepReaction;
        /// <summary>
        /// Shows InfoStep at the top of the middle column, in row 0.
        /// </summary>
        protected Label infoLabel;
        /// <summary>
        /// messageDebut, messageFin, messageEntre and messageSort each sit in the same grid cell as
        /// molView, molView2, molView3 and molView4 respectively, and are shown in place of that
        /// view.
        /// </summary>
        protected Label messageDebut;
        protected Label messageFin;
        protected Label messageEntre;
        protected Label messageSort;

        /// <summary>
        /// Passes the page's view model and the name "Cycle" to the base class.
        /// </summary>
        public PageCycle()
            :
            base(ViewModelLocator.PageCycleViewModel, "Cycle", true, false)
        {
            // molView through molView4 must already exist here because each is dereferenced;
            // construct creates them without a DataContext, so these lines are where each gets its
            // own view model.
            molView.DataContext = ((PageCycleViewModel)DataContext).MolVM;
            molView2.DataContext = ((PageCycleViewModel)DataContext).MolVM2;
            molView3.DataContext = ((PageCycleViewModel)DataContext).MolVM3;
            molView4.DataContext = ((PageCycleViewModel)DataContext).MolVM4;
        }

        /// <summary>
        /// Reads every value from DataContext rather than from sender; the shared local flag named
        /// visible is true when the related molecule view is to be hidden, not shown.
        /// </summary>
        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "InfoStep":
                    infoLabel.Content = ((PageCycleViewModel)DataContext).InfoStep;
                    break;

                case "InputListe":
                case "Entre":
                case "CacheEntre":
                    // Any of the three property names reruns the whole input-side update, so the
                    // view, its label and stepReaction stay consistent. Traced: Entre set and
                    // CacheEntre false gives visible false, so molView3 shows, messageEntre hides
                    // and ShowEntre gets true; Entre set and CacheEntre true hides molView3 and
                    // shows messageEntre; Entre null hides both.
                    bool visible = ((PageCycleViewModel)DataContext).Entre == null || ((PageCycleViewModel)DataContext).CacheEntre;
                    molView3.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
                    // stepReaction keeps its input part visible while molView3 is hidden if
                    // InputListe has items; InputListe must not be null because its Count is read.
                    stepReaction.ShowEntre(!visible || ((PageCycleViewModel)DataContext).InputListe.Count>0);
                    // The label appears only when a value exists but is hidden, not when Entre is
                    // null.
                    messageEntre.Visibility = visible && ((PageCycleViewModel)DataContext).Entre != null ? Visibility.Visible : Visibility.Collapsed;
                    stepReaction.SetInputListe(((PageCycleViewModel)DataContext).InputListe);
                    break;

                case "OutputListe":
                case "Sort":
                case "CacheSort":
                    // Same rules as the input side, applied to Sort, CacheSort, OutputListe,
                    // molView4 and messageSort.
                    visible = ((PageCycleViewModel)DataContext).Sort == null || ((PageCycleViewModel)DataContext).CacheSort;
                    molView4.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
                    stepReaction.ShowSort(!visible || ((PageCycleViewModel)DataContext).OutputListe.Count>0);
                    messageSort.Visibility = visible && ((PageCycleViewModel)DataContext).Sort != null ? Visibility.Visible : Visibility.Collapsed;
                    stepReaction.SetOutputListe(((PageCycleViewModel)DataContext).OutputListe);
                    break;

                case "CacheDebut":
                    // No null check here: the start view and its label are swapped on CacheDebut
                    // alone.
                    visible = ((PageCycleViewModel)DataContext).CacheDebut;
                    molView.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
                    messageDebut.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
                    break;

                case "CacheFin":
                    visible = ((PageCycleViewModel)DataContext).CacheFin;
                    molView2.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
                    messageFin.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "MessageEntre":
                    string s = ((PageCycleViewModel)DataContext).MessageEntre;
                    messageEntre.Content = s;
                    break;
                case "MessageSort":
                    s = ((PageCycleViewModel)DataContext).MessageSort;
                    messageSort.Content = s;
                    break;
                case "MessageDebut":
                    s = ((PageCycleViewModel)DataContext).MessageDebut;
                    messageDebut.Content = s;
                    break;
                case "MessageFin":
                    s = ((PageCycleViewModel)DataContext).MessageFin;
                    messageFin.Content = s;
                    break;
                // The step text goes to stepReaction rather than to a label owned by this page.
                case "MessageEtape":
                    s = ((PageCycleViewModel)DataContext).MessageEtape;
                    stepReaction.SetLabel(s);
                    break;

                // Other names, including any the base class reacts to, go to the base handler.
                default:
                    base.Vm_PropertyChanged(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Needs DataContext to be set already, because it reads MolIdentifier from it; the cast
        /// requires that context to be a PageMolViewModel.
        /// </summary>
        protected override void construct()
        {
            // GridSolution and the splitter take their own width in columns 0 and 1, and UserGrid
            // fills the remaining width in column 2.
            MainGrid = new Grid();
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            gridSolution = new GridSolution();
            // Because it sits in column 1 with PreviousAndNext, dragging it resizes columns 0 and
            // 2.
            gridSplitter = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = System.Windows.Media.Brushes.Silver
            };

            UserGrid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch
            };
            // Star widths of 2:1:2 split the width, so a 500-pixel UserGrid gives 200, 100 and 200
            // pixels to the start view, the middle column and the end view.
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });

            // Row 0 sizes to infoLabel; rows 2 to 4 form a fixed 250-pixel band (120 + 10 + 120)
            // for stepReaction; rows 1 and 5 share the remaining height equally.
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(120, GridUnitType.Pixel) });
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Pixel) });
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(120, GridUnitType.Pixel) });
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

            messageDebut = new Label()
            {
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red),
                FontSize = 48,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            messageFin = new Label()
            {
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red),
                FontSize = 48,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            messageEntre = new Label()
            {
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red),
                FontSize = 48,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };

            messageSort = new Label()
            {
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red),
                FontSize = 48,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };

            // Identifiers derive from the page's MolIdentifier, and the suffixes _2, _3 and _4
            // keep the four views distinct.
            molView = new MolView()
            {
                Name = "molView",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier
            };

            Grid.SetColumn(molView, 0);
            Grid.SetColumn(messageDebut, 0);
            // A row span of 6 covers every UserGrid row, so the view runs the full height of
            // column 0.
            Grid.SetRowSpan(molView, 6);
            Grid.SetRowSpan(messageDebut, 6);
            // Each label is added before its view; with equal ZIndex a later child draws on top,
            // so the view would cover the label if both were visible.
            UserGrid.Children.Add(messageDebut);
            UserGrid.Children.Add(molView);
            molView2 = new MolView()
            {
                Name = "molView_2",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier + "_2"
            };
            Grid.SetColumn(molView2, 2);
            Grid.SetColumn(messageFin, 2);
            Grid.SetRowSpan(molView2, 6);
            Grid.SetRowSpan(messageFin, 6);
            UserGrid.Children.Add(messageFin);
            UserGrid.Children.Add(molView2);

            infoLabel = new Label()
            {
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red),
                FontSize = 14,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(infoLabel, 1);
            Grid.SetRow(infoLabel, 0);
            UserGrid.Children.Add(infoLabel);

            stepReaction = new StepReaction();
            // Rows 2 to 4 begin inside molView3's span and end inside molView4's span.
            Grid.SetColumn(stepReaction, 1);
            Grid.SetRow(stepReaction, 2);
            Grid.SetRowSpan(stepReaction, 3);
            UserGrid.Children.Add(stepReaction);
            molView3 = new MolView()
            {
                Name = "molView_3",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier + "_3"
            };
            Grid.SetColumn(molView3, 1);
            Grid.SetColumn(messageEntre, 1);
            Grid.SetRow(molView3, 1);
            Grid.SetRow(messageEntre, 1);
            // molView3 spans rows 1 and 2, so it overlaps the top 120 pixels of stepReaction;
            // being added later, it draws over that part.
            Grid.SetRowSpan(molView3, 2);
            Grid.SetRowSpan(messageEntre, 2);
            UserGrid.Children.Add(messageEntre);
            UserGrid.Children.Add(molView3);

            molView4 = new MolView()
            {
                Name = "molView_4",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier + "_4"
            };
            Grid.SetColumn(molView4, 1);
            Grid.SetColumn(messageSort, 1);
            Grid.SetRow(molView4, 4);
            Grid.SetRow(messageSort, 4);
            // Likewise molView4 spans rows 4 and 5 and covers the lower 120 pixels of
            // stepReaction.
            Grid.SetRowSpan(molView4, 2);
            Grid.SetRowSpan(messageSort, 2);
            UserGrid.Children.Add(messageSort);
            UserGrid.Children.Add(molView4);

            Grid.SetColumn(gridSolution, 0);
            Grid.SetColumn(gridSplitter, 1);
            Grid.SetColumn(UserGrid, 2);
            MainGrid.Children.Add(gridSolution);
            MainGrid.Children.Add(gridSplitter);
            MainGrid.Children.Add(UserGrid);

            // Hands the finished grid to the page as its child.
            AddChild(MainGrid);
        }
    }
}

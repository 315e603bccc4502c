/*
 * Builds a WPF page that shows two molecule views between two side columns, each with an info box
 * above a 2D graph view, next to a solution panel. construct() creates every control and places it
 * in nested grids. Vm_PropertyChanged then moves, hides or restacks the two molecule views when
 * the view model reports a change. The molecule views share the middle columns, so a single column
 * change is enough to switch them between side by side and stacked in one cell.
 */
using Composants;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EvroZa;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using TelbeTra;

namespace ChimPackPro.View
{
	public class PageFragments : PageBaseGrapheMol
	{
		/// <summary>
		/// Info boxes tagged OM1 and OM2, shown at the top of the far left and far right columns of
		/// UserGrid.
		/// </summary>
		OMInfoBox omInfoBox1, omInfoBox2;

		/// <summary>
		/// Plum splitters that resize a side column against the molecule area next to it.
		/// </summary>
		protected GridSplitter gridSplitterOM1, gridSplitterOM2;

			
		public PageFragments() : base(ViewModelLocator.PageFragmentsViewModel , "Fragments" , true , true)
		{ }

		/// <summary>
		/// The molecule views are rearranged from the sender's flags, so the sender must be a
		/// PageFragmentsViewModel or the casts throw.
		/// </summary>
		public override void Vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName) 
			{
				// All three layout properties share one branch that reapplies the whole layout
				// from the current flags. The result does not depend on which flag changed.
				case "Superposer":
				case "Separer":
				// With Separer true, molView fills column 2 and molView2 fills column 3, so they
				// sit side by side. Otherwise both span columns 2 to 3 and overlap. Fusionner then
				// hides molView2 entirely.
				case "Fusionner": 
					molView2.Visibility = ((PageFragmentsViewModel)sender).Fusionner  ? Visibility.Collapsed : Visibility.Visible;
					Grid.SetColumnSpan (molView, ((PageFragmentsViewModel)sender).Separer ? 1 : 2);
					Grid.SetColumn (molView2, ((PageFragmentsViewModel)sender).Separer ? 3 : 2);
					Grid.SetColumnSpan (molView2, ((PageFragmentsViewModel)sender).Separer ? 1 : 2);
					break;
				// Controle1 true puts molView above molView2 (ZIndex 3 over 2). False reverses the
				// order. This matters only while the views overlap.
				case "Controle1":
					Panel.SetZIndex(molView , ((PageFragmentsViewModel)sender).Controle1 ? 3: 2);
					Panel.SetZIndex(molView2 , ((PageFragmentsViewModel)sender).Controle1 ? 2: 3);
					break;
				default:
					// Any other property is passed to the base page handling.
					base.Vm_PropertyChanged (sender, e);
					break;
				
			}
		}

		void updateVisibility(object sender)
		{
		}

		protected override void construct()
		{
			// Outer layout: solution panel, silver splitter, then UserGrid taking the remaining
			// width.
			MainGrid = new Grid () ;
			MainGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = GridLength.Auto });
			MainGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = GridLength.Auto });
			MainGrid.ColumnDefinitions.Add (new ColumnDefinition ());


			gridSolution = new GridSolution ();
			gridSplitter = new GridSplitter()
			{
				HorizontalAlignment = HorizontalAlignment.Right,
				VerticalAlignment = VerticalAlignment.Stretch,
				ResizeBehavior = GridResizeBehavior.PreviousAndNext,
				Width = 5,
				Background = Brushes.Silver
			} ;

			// Six columns: 240 left panel, splitter, two equal star columns for the molecule
			// views, splitter, 240 right panel. Row 0 sizes to the info boxes and row 1 takes the
			// remaining height.
			UserGrid = new Grid () { HorizontalAlignment = HorizontalAlignment.Stretch , VerticalAlignment = VerticalAlignment.Stretch } ;
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = new GridLength (240) });
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = GridLength.Auto });
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = new GridLength (1 , GridUnitType.Star ) });
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = new GridLength (1 , GridUnitType.Star ) });
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = GridLength.Auto });
			UserGrid.ColumnDefinitions.Add (new ColumnDefinition () { Width = new GridLength (240 ) });

			UserGrid.RowDefinitions.Add (new RowDefinition () { Height = GridLength.Auto });
			UserGrid.RowDefinitions.Add (new RowDefinition () );

			omInfoBox1 = new OMInfoBox () {
				Name = "omInfoBox1" ,
				Margin = new Thickness (2),
				MinWidth = 240 ,
				HorizontalAlignment = HorizontalAlignment.Stretch ,
				Identifier = OMIdentifier.OM1
			};

			// Reads DataContext, so the page's view model must already be assigned when
			// construct() runs.
			grapheView = new Graphe2DView () {
				Name = "graphe2DView" ,
				GrapheIdentifier = ((PageFragmentsViewModel)DataContext).GrapheIdentifier ,
				DataContext = ((PageFragmentsViewModel)DataContext).Graphe2DVM ,
				Margin = new Thickness (2) ,
				MinWidth = 240 ,
				HorizontalAlignment = HorizontalAlignment.Stretch
			};

			gridSplitterOM1 = new GridSplitter()
			{
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch,
				ResizeBehavior = GridResizeBehavior.PreviousAndNext,
				Width = 5,
				Background = Brushes.Plum
			} ;

			molView = new MolView () {
				Name = "molView" ,
				MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier ,
				DataContext = ((PageMolViewModel)DataContext).MolVM
			};

			molView2 = new MolView () {
				Name = "molView2" ,
				MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier + "_2"  ,
				DataContext = ((PageMolViewModel)DataContext).MolVM2
			};

			gridSplitterOM2 = new GridSplitter()
			{
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch,
				ResizeBehavior = GridResizeBehavior.PreviousAndNext,
				Width = 5,
				Background = Brushes.Plum
			} ;


			grapheView2 = new Graphe2DView () { 
				Name = "graphe2DView_2" , 
				GrapheIdentifier = ((PageFragmentsViewModel)DataContext).GrapheIdentifier + "_2" , 
				DataContext = ((PageFragmentsViewModel)DataContext).Graphe2DVM2 ,
				Margin = new Thickness (2) ,
				MinWidth = 240 ,
				HorizontalAlignment = HorizontalAlignment.Stretch
			};

			omInfoBox2 = new OMInfoBox () {
				Name = "omInfoBox2" ,
				Margin = new Thickness (2) ,
				MinWidth = 240 ,
				HorizontalAlignment = HorizontalAlignment.Stretch ,
				Identifier = OMIdentifier.OM2
			};
			
			// positions dans UserGrid
			Grid.SetColumn (omInfoBox1 , 0);
			Grid.SetRow(omInfoBox1 , 0);
			UserGrid.Children.Add (omInfoBox1);

			Grid.SetColumn (grapheView , 0);
			Grid.SetRow(grapheView , 1);
			UserGrid.Children.Add (grapheView);

			Grid.SetColumn (gridSplitterOM1 , 1);
			Grid.SetRow(gridSplitterOM1 , 0);
			Grid.SetRowSpan (gridSplitterOM1 , 2);
			UserGrid.Children.Add (gridSplitterOM1);

			// Starts side by side in columns 2 and 3 until Vm_PropertyChanged reapplies the span.
			Grid.SetColumn (molView , 2);
			Grid.SetRow(molView , 0);
			Grid.SetRowSpan (molView , 2);
			UserGrid.Children.Add (molView);

			Grid.SetColumn (molView2 , 3);
			Grid.SetRow(molView2 , 0);
			Grid.SetRowSpan (molView2 , 2);
			UserGrid.Children.Add (molView2);

			Grid.SetColumn (gridSplitterOM2 , 4);
			Grid.SetRow(gridSplitterOM2 , 0);
			Grid.SetRowSpan (gridSplitterOM2 , 2);
			UserGrid.Children.Add (gridSplitterOM2);

			Grid.SetColumn (omInfoBox2 , 5);
			Grid.SetRow(omInfoBox2 , 0);
			UserGrid.Children.Add (omInfoBox2);

			Grid.SetColumn (grapheView2 , 5);
			Grid.SetRow(grapheView2 , 1);
			UserGrid.Children.Add (grapheView2);
			
			// positions dans Maingrid
			Grid.SetColumn (gridSolution , 0);
			Grid.SetColumn (gridSplitter , 1);
			Grid.SetColumn (UserGrid , 2);
			
			MainGrid.Children.Add (gridSolution);
			MainGrid.Children.Add (gridSplitter);
			MainGrid.Children.Add (UserGrid);
			// MainGrid becomes the page content only after all of its children are placed.
			AddChild (MainGrid);
		}


	}
}

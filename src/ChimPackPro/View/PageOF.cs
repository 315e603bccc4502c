/*
 * A WPF page, built entirely in code, that lays a 2D graph view across a wide area and places up
 * to four molecule panels over it. Each panel has a name label, three energy labels and a molecule
 * view. construct builds the whole layout once and fills the label and grid fields.
 * Vm_PropertyChanged then turns each view-model notification into label text, highlight colours,
 * column widths, or a move of the primary molecule view between panel 1 and an overlay cell.
 * construct must run before any notification is handled, because the handler uses the fields it
 * creates.
 */
using EvroZa;
using TelbeTra;
using TelriTia;
using System;
using System.Windows.Controls;
using System.Windows;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Media;
using Thermo;
using Classification;
using HelixToolkit.Wpf;
using Simulation;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using Label = System.Windows.Controls.Label;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;


namespace ChimPackPro.View {
	/// <summary>
	/// Page whose layout is a solution panel, a splitter and a user grid of five columns, with the
	/// graph view underneath four molecule panels.
	/// </summary>
	public class PageOF : PageBaseGrapheMol {

		/// <summary>
		/// Per-panel labels, indexed 1 to 4 by panel; in each panel the name sits in row 0 above
		/// the energy rows.
		/// </summary>
		private Label name1, name2, name3, name4;
		/// <summary>
		/// Energy labels in row 2 of each panel; highlighted when the matching NrjOM value is "HO".
		/// </summary>
		private Label nrjHO1, nrjHO2, nrjHO3, nrjHO4;
		/// <summary>
		/// Energy labels in row 1 of each panel; highlighted when the matching NrjOM value is "BV".
		/// </summary>
		private Label nrjBV1, nrjBV2, nrjBV3, nrjBV4;
		/// <summary>
		/// Row 3 labels that show the NrjOM value only when it is neither "HO" nor "BV".
		/// </summary>
		private Label nrjOM1, nrjOM2, nrjOM3, nrjOM4;
		/// <summary>
		/// Panel containers in user-grid columns 1 to 4; grid3 and grid4 can be collapsed along
		/// with their columns.
		/// </summary>
		private Grid grid1, grid2, grid3, grid4;

		/// <summary>
		/// The view model comes from the locator's PageOFViewModel, and construct reads it back
		/// through DataContext.
		/// </summary>
		public PageOF() : base(ViewModelLocator.PageOFViewModel, "OF", true, true) {
		}

		/// <summary>
		/// Dispatches on the property name and casts sender to PageOFViewModel, so only that view
		/// model may raise these events; names not handled here go to the base page.
		/// </summary>
		public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			switch (e.PropertyName) {
				case "NrjHO1": nrjHO1.Content = ((PageOFViewModel)sender).NrjHO1; break;
				case "NrjHO2": nrjHO2.Content = ((PageOFViewModel)sender).NrjHO2; break;
				case "NrjHO3": nrjHO3.Content = ((PageOFViewModel)sender).NrjHO3; break;
				case "NrjHO4": nrjHO4.Content = ((PageOFViewModel)sender).NrjHO4; break;
				case "NrjBV1": nrjBV1.Content = ((PageOFViewModel)sender).NrjBV1; break;
				case "NrjBV2": nrjBV2.Content = ((PageOFViewModel)sender).NrjBV2; break;
				case "NrjBV3": nrjBV3.Content = ((PageOFViewModel)sender).NrjBV3; break;
				case "NrjBV4": nrjBV4.Content = ((PageOFViewModel)sender).NrjBV4; break;
				// "HO" highlights the HO label and hides the OM label, and "BV" does the same for
				// the BV label. Any other value clears both highlights and shows the raw value in
				// the OM label. Example: NrjOM1 = "BV" makes nrjBV1 light yellow, nrjHO1
				// transparent and nrjOM1 hidden. Hidden keeps the row's space, so the view below
				// does not jump.
				case "NrjOM1": 
					switch(((PageOFViewModel)sender).NrjOM1){
						case "HO" : nrjHO1.Background = Brushes.LightYellow; nrjBV1.Background = Brushes.Transparent; nrjOM1.Visibility = Visibility.Hidden;break;
						case "BV" : nrjHO1.Background = Brushes.Transparent; nrjBV1.Background = Brushes.LightYellow; nrjOM1.Visibility = Visibility.Hidden;break;
						default: nrjHO1.Background = Brushes.Transparent; nrjBV1.Background = Brushes.Transparent; nrjOM1.Visibility = Visibility.Visible; nrjOM1.Content = ((PageOFViewModel)sender).NrjOM1; break;
					}
					break;
				// Same three-way rule as panel 1, applied to panel 2's labels.
				case "NrjOM2": 
					switch(((PageOFViewModel)sender).NrjOM2){
						case "HO" : nrjHO2.Background = Brushes.LightYellow; nrjBV2.Background = Brushes.Transparent; nrjOM2.Visibility = Visibility.Hidden;break;
						case "BV" : nrjHO2.Background = Brushes.Transparent; nrjBV2.Background = Brushes.LightYellow; nrjOM2.Visibility = Visibility.Hidden;break;
						default: nrjHO2.Background = Brushes.Transparent; nrjBV2.Background = Brushes.Transparent; nrjOM2.Visibility = Visibility.Visible; nrjOM2.Content = ((PageOFViewModel)sender).NrjOM2; break;
					}
					break;
				// Same three-way rule, applied to panel 3's labels.
				case "NrjOM3": 
					switch(((PageOFViewModel)sender).NrjOM3){
						case "HO" : nrjHO3.Background = Brushes.LightYellow; nrjBV3.Background = Brushes.Transparent; nrjOM3.Visibility = Visibility.Hidden;break;
						case "BV" : nrjHO3.Background = Brushes.Transparent; nrjBV3.Background = Brushes.LightYellow; nrjOM3.Visibility = Visibility.Hidden;break;
						default: nrjHO3.Background = Brushes.Transparent; nrjBV3.Background = Brushes.Transparent; nrjOM3.Visibility = Visibility.Visible; nrjOM3.Content = ((PageOFViewModel)sender).NrjOM3; break;
					}
					break;
				// Same three-way rule, applied to panel 4's labels.
				case "NrjOM4": 
					switch(((PageOFViewModel)sender).NrjOM4){
						case "HO" : nrjHO4.Background = Brushes.LightYellow; nrjBV4.Background = Brushes.Transparent; nrjOM4.Visibility = Visibility.Hidden;break;
						case "BV" : nrjHO4.Background = Brushes.Transparent; nrjBV4.Background = Brushes.LightYellow; nrjOM4.Visibility = Visibility.Hidden;break;
						default: nrjHO4.Background = Brushes.Transparent; nrjBV4.Background = Brushes.Transparent; nrjOM4.Visibility = Visibility.Visible; nrjOM4.Content = ((PageOFViewModel)sender).NrjOM4; break;
					}
					break;
				case "Name1": name1.Content = ((PageOFViewModel)sender).Name1;break;
				case "Name2": name2.Content = ((PageOFViewModel)sender).Name2;break;
				case "Name3": name3.Content = ((PageOFViewModel)sender).Name3;break;
				case "Name4": name4.Content = ((PageOFViewModel)sender).Name4;break;
				// Any of the four flags reapplies the layout, but updateVisibility reads only
				// Afficher3 and Afficher4.
				case "Afficher1" :
				case "Afficher2" :
				case "Afficher3" :
				case "Afficher4" :
					updateVisibility(sender);
					break;
				// In superposed mode, molView1 is shown and molView2 is collapsed. molView moves
				// from panel 1 into the same user-grid cell as molView1, so the two views overlap.
				// Turning the mode off moves molView back and reverses the visibilities. The
				// Contains checks make a repeated notification with the same value do nothing. The
				// element is removed before it is added because a WPF element can have only one
				// parent.
				case "Superposer" :
					molView1.Visibility = ((PageOFViewModel)sender).Superposer?Visibility.Visible:Visibility.Collapsed;
					molView2.Visibility = ((PageOFViewModel)sender).Superposer?Visibility.Collapsed:Visibility.Visible;
					if (((PageOFViewModel)sender).Superposer){
						if (grid1.Children.Contains(molView)){
							grid1.Children.Remove(molView);
							// Row 0, column 1, span 2: exactly the cell molView1 was given in
							// construct.
							Grid.SetRow(molView, 0);Grid.SetColumn(molView, 1);Grid.SetColumnSpan(molView, 2);
							UserGrid.Children.Add(molView);
						}
					}else{
						if (UserGrid.Children.Contains(molView)){
							UserGrid.Children.Remove(molView);
							// Restores the slot molView had in panel 1: the star-height row 4 of
							// grid1.
							Grid.SetRow(molView, 4);Grid.SetColumn(molView, 0);Grid.SetColumnSpan(molView, 1);
							grid1.Children.Add(molView);
						}
					}
					break;
				// The flag picks which of the two overlapping views is drawn on top. True gives
				// molView ZIndex 3 over molView1's 2, and false swaps them.
				case "Controle1" :
					Panel.SetZIndex(molView, ((PageOFViewModel)sender).Controle1?3:2);
					Panel.SetZIndex(molView1, ((PageOFViewModel)sender).Controle1?2:3);
					break;
					
				default: base.Vm_PropertyChanged(sender, e);break;
			}
		}
		
		/// <summary>
		/// Collapsing a grid alone would leave an empty star column, so the column width also drops
		/// to 0. Example: Afficher3 false and Afficher4 true leave columns 1, 2 and 4 at 1* each.
		/// They share the width left after the 60-pixel column 0, and column 3 takes none.
		/// </summary>
		private void updateVisibility(object sender){
			grid3.Visibility = ((PageOFViewModel)sender).Afficher3?Visibility.Visible:Visibility.Collapsed;
			grid4.Visibility = ((PageOFViewModel)sender).Afficher4?Visibility.Visible:Visibility.Collapsed;
			UserGrid.ColumnDefinitions[3].Width = ((PageOFViewModel)sender).Afficher3?new GridLength(1,GridUnitType.Star):new GridLength(0);
			UserGrid.ColumnDefinitions[4].Width = ((PageOFViewModel)sender).Afficher4?new GridLength(1,GridUnitType.Star):new GridLength(0);
		}
		
		/// <summary>
		/// Builds the full visual tree. The three MainGrid columns hold the solution panel and the
		/// splitter at their own width, and the user grid takes the remaining space.
		/// </summary>
		protected override void construct(){
			MainGrid = new Grid();
			MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

			gridSolution = new GridSolution();

			// PreviousAndNext makes dragging resize MainGrid columns 0 and 2, on either side of
			// the splitter's column 1.
			gridSplitter = new GridSplitter {
				HorizontalAlignment = HorizontalAlignment.Right,
				VerticalAlignment = VerticalAlignment.Stretch,
				ResizeBehavior = GridResizeBehavior.PreviousAndNext,
				Width = 5,
				Background = Brushes.Silver
			};

			UserGrid = new Grid {
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch
			};
			// Column 0 is a fixed 60-pixel strip; the graph view spans it and the four star
			// columns that share the rest.
			UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
			UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			// Both casts assume DataContext is already the page's view model when construct runs.
			grapheView = new Graphe2DView() { Name="graphe2DView",GrapheIdentifier = ((PageOFViewModel)DataContext).GrapheIdentifier, DataContext = ((PageOFViewModel)DataContext).Graphe2DVM };
			// Every molecule view gets the base identifier plus a suffix (_1 to _4 for the extra
			// views), so each has its own identifier. Both molView and molView1 relate to panel 1.
			molView = new MolView() { Name="molView", MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier, DataContext = ((PageMolViewModel)DataContext).MolVM };
			molView1 = new MolView() { Name="molView1", MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier+"_1", DataContext = ((PageMolViewModel)DataContext).MolVM1 };
			molView2 = new MolView() { Name="molView2", MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier+"_2", DataContext = ((PageMolViewModel)DataContext).MolVM2 };
			molView3 = new MolView() { Name="molView3", MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier+"_3", DataContext = ((PageMolViewModel)DataContext).MolVM3 };
			molView4 = new MolView() { Name="molView4", MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier+"_4", DataContext = ((PageMolViewModel)DataContext).MolVM4 };
			// Name labels stretch across their panel and centre their text at a fixed height of
			// 24.
			name1 = new Label(){Name="name1", Height = 24,HorizontalAlignment=HorizontalAlignment.Stretch,HorizontalContentAlignment=HorizontalAlignment.Center};
			name2 = new Label(){Name="name2", Height = 24,HorizontalAlignment=HorizontalAlignment.Stretch,HorizontalContentAlignment=HorizontalAlignment.Center};
			name3 = new Label(){Name="name3", Height = 24,HorizontalAlignment=HorizontalAlignment.Stretch,HorizontalContentAlignment=HorizontalAlignment.Center};
			name4 = new Label(){Name="name4", Height = 24,HorizontalAlignment=HorizontalAlignment.Stretch,HorizontalContentAlignment=HorizontalAlignment.Center};

			// All twelve energy labels share one style: left-aligned blue text, 24 pixels high.
			nrjHO1 = new Label{Name="nrjHO1", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjHO2 = new Label{Name="nrjHO2", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjHO3 = new Label{Name="nrjHO3", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjHO4 = new Label{Name="nrjHO4", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};

			nrjBV1 = new Label{Name="nrjBV1", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjBV2 = new Label{Name="nrjBV2", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjBV3 = new Label{Name="nrjBV3", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjBV4 = new Label{Name="nrjBV4", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};

			nrjOM1 = new Label{Name="nrjOM1", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjOM2 = new Label{Name="nrjOM2", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjOM3 = new Label{Name="nrjOM3", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			nrjOM4 = new Label{Name="nrjOM4", Height=24,HorizontalAlignment=HorizontalAlignment.Left,HorizontalContentAlignment=HorizontalAlignment.Left,Foreground=Brushes.Blue};
			
			// Grid rows are attached properties stored on each element, so they can be set before
			// the grids exist. The order is name 0, BV 1, HO 2, OM 3, and the molecule view 4,
			// whatever order the children are added in.
			Grid.SetRow(molView,4);
			Grid.SetRow(name1,0);Grid.SetRow(nrjBV1,1);Grid.SetRow(nrjHO1,2);Grid.SetRow(nrjOM1,3);
			Grid.SetRow(molView2,4);
			Grid.SetRow(name2,0);Grid.SetRow(nrjBV2,1);Grid.SetRow(nrjHO2,2);Grid.SetRow(nrjOM2,3);
			Grid.SetRow(molView3,4);
			Grid.SetRow(name3,0);Grid.SetRow(nrjBV3,1);Grid.SetRow(nrjHO3,2);Grid.SetRow(nrjOM3,3);
			Grid.SetRow(molView4,4);
			Grid.SetRow(name4,0);Grid.SetRow(nrjBV4,1);Grid.SetRow(nrjHO4,2);Grid.SetRow(nrjOM4,3);
			// Each panel has four auto rows for the labels and one star row, so the molecule view
			// takes the remaining height.
			grid1 = new Grid();
			grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid1.RowDefinitions.Add(new RowDefinition {Height = new GridLength(1, GridUnitType.Star)});
			// Panel 1 initially holds molView; molView1 is placed straight into the user grid
			// instead.
			grid1.Children.Add(molView);grid1.Children.Add(name1);grid1.Children.Add(nrjHO1);grid1.Children.Add(nrjBV1);grid1.Children.Add(nrjOM1);
			grid2 = new Grid();
			grid2.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid2.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid2.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid2.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid2.RowDefinitions.Add(new RowDefinition {Height = new GridLength(1, GridUnitType.Star)});
			// Panel 2's children, with the same five-row layout as panel 1.
			grid2.Children.Add(molView2);grid2.Children.Add(name2);grid2.Children.Add(nrjHO2);grid2.Children.Add(nrjBV2);grid2.Children.Add(nrjOM2);
			grid3 = new Grid();
			grid3.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid3.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid3.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid3.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid3.RowDefinitions.Add(new RowDefinition {Height = new GridLength(1, GridUnitType.Star)});
			// Panel 3's children; the panel can be hidden through Afficher3.
			grid3.Children.Add(molView3);grid3.Children.Add(name3);grid3.Children.Add(nrjHO3);grid3.Children.Add(nrjBV3);grid3.Children.Add(nrjOM3);
			grid4 = new Grid();
			grid4.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid4.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid4.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid4.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid4.RowDefinitions.Add(new RowDefinition {Height = new GridLength(1, GridUnitType.Star)});
			// Panel 4's children; the panel can be hidden through Afficher4.
			grid4.Children.Add(molView4);grid4.Children.Add(name4);grid4.Children.Add(nrjHO4);grid4.Children.Add(nrjBV4);grid4.Children.Add(nrjOM4);

			// The graph view spans all five columns and is added first, so at equal ZIndex the
			// panels draw over it.
			Grid.SetColumn(grapheView, 0);Grid.SetColumnSpan(grapheView, 5);
			Grid.SetColumn(grid1, 1);Grid.SetColumn(grid2, 2);
			Grid.SetColumn(grid3, 3);Grid.SetColumn(grid4, 4);
			UserGrid.Children.Add(grapheView);UserGrid.Children.Add(grid1);
			UserGrid.Children.Add(grid2);UserGrid.Children.Add(grid3);UserGrid.Children.Add(grid4);

			// molView1 has no row set and the user grid defines no rows, so it fills the single
			// row across columns 1 and 2. Added last, it draws above panels 1 and 2 until ZIndex
			// or Visibility changes.
			Grid.SetColumn(molView1, 1);
			Grid.SetColumnSpan(molView1, 2);
			UserGrid.Children.Add(molView1);

			// The solution panel, splitter and user grid go into MainGrid columns 0, 1 and 2.
			Grid.SetColumn(gridSolution, 0);
			Grid.SetColumn(gridSplitter, 1);
			Grid.SetColumn(UserGrid, 2);
			MainGrid.Children.Add(gridSolution);
			MainGrid.Children.Add(gridSplitter);
			MainGrid.Children.Add(UserGrid);
			// Places the assembled MainGrid as the page's content.
			AddChild(MainGrid);
		}
	}
}

/*
 * Builds the Cristal page's layout in code and shows or hides a second molecule view. construct
 * fills MainGrid with the solution grid, a splitter and a user grid that holds two MolView
 * controls on either side of a second splitter. The second view and its splitter start collapsed.
 * When the view model raises PropertyChanged for Affiche2, Vm_PropertyChanged switches between the
 * single and split layouts, and every other property name goes to the base handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.ComponentModel;

using TelbeTra;
using GalaSoft.MvvmLight.Messaging;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;

namespace ChimPackPro.View
{
    public class PageCristal : PageBaseGrapheMol
    {
        protected System.Windows.Controls.GridSplitter gridSplitterCristal;

        public PageCristal() : base(ViewModelLocator.PageCristalViewModel, "Cristal", true, false)
        {



        }

        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            String PropertyName = e.PropertyName;

            switch (PropertyName)
            {
                // One flag drives three changes. When Affiche2 is true, the second view and its
                // splitter appear and the first view shrinks to column 0. When it is false, both
                // are collapsed and the first view spans all three columns again. The sender must
                // be a PageCristalViewModel.
                case "Affiche2":
                    this.molView2.Visibility = ((PageCristalViewModel)sender).Affiche2 ? System.Windows.Visibility.Visible : Visibility.Collapsed;
                    this.gridSplitterCristal.Visibility = ((PageCristalViewModel)sender).Affiche2 ? System.Windows.Visibility.Visible : Visibility.Collapsed;
                    Grid.SetColumnSpan(this.molView,  ((PageCristalViewModel)sender).Affiche2 ? 1 : 3);
                    // Puts the second view back in column 2 with a span of 1, so it sits to the
                    // right of the splitter each time it is shown.
                    if (((PageCristalViewModel)sender).Affiche2)
                    {
                        Grid.SetColumn(this.molView2, 2);
                        Grid.SetColumnSpan(this.molView2, 1);
                    }
                    break;
                default:
                    base.Vm_PropertyChanged(sender, e);
                    break;
            }
        }
        void updateVisibility(object sender)
        {

        }
        /// <summary>
        /// The casts below read DataContext as a PageCristalViewModel, so a view model of that type
        /// must already be in DataContext when construct runs.
        /// </summary>
        protected override void construct()
        {
            this.MainGrid = new Grid();

            // With Auto, Auto and Star columns, the solution grid and the splitter keep their own
            // widths and the user grid takes the rest.
            this.MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            this.MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            this.MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            this.gridSolution = new GridSolution();

            // PreviousAndNext makes a drag resize MainGrid's columns 0 and 2, on either side of
            // the splitter's column 1.
            this.gridSplitter = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = Brushes.Silver
            };
            this.UserGrid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch
            };
            // Two equal star columns sit around an Auto one, so when both views show they split
            // the width left after the 5-pixel splitter evenly.
            this.UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            this.UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            this.UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            this.molView = new MolView()
            {
                Name = "molView",
                MolIdentifier = ((PageCristalViewModel)this.DataContext).MolIdentifier,
                DataContext = ((PageCristalViewModel)this.DataContext).MolVM
            };
            // The "_2" suffix keeps this view's MolIdentifier distinct from the first, e.g. "X"
            // becomes "X_2".
            this.molView2 = new MolView()
            {
                Name = "molView2",
                MolIdentifier = ((PageCristalViewModel)this.DataContext).MolIdentifier + "_2",
                DataContext = ((PageCristalViewModel)this.DataContext).MolVM2
            };
            this.gridSplitterCristal = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = Brushes.Plum
            };

            Grid.SetColumn(this.molView, 0);
            this.UserGrid.Children.Add(this.molView);
            Grid.SetColumn(this.gridSplitterCristal, 1);
            this.UserGrid.Children.Add(this.gridSplitterCristal);
            Grid.SetColumn(this.molView2, 2);
            this.UserGrid.Children.Add(this.molView2);

            // This is the single-view start state. The collapsed splitter leaves its Auto column
            // at zero width, so spanning three columns gives the first view the whole user grid.
            this.molView2.Visibility = System.Windows.Visibility.Collapsed;
            this.gridSplitterCristal.Visibility = Visibility.Collapsed;
            Grid.SetColumnSpan(this.molView, 3);

            Grid.SetColumn(this.gridSolution, 0);
            Grid.SetColumn(this.gridSplitter, 1);
            Grid.SetColumn(this.UserGrid, 2);
            this.MainGrid.Children.Add(this.gridSolution);
            this.MainGrid.Children.Add(this.gridSplitter);
            this.MainGrid.Children.Add(this.UserGrid);

            this.AddChild(this.MainGrid);
        }

    }
}

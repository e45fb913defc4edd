// Stand-in for Syncfusion's SfDataGrid (not served here): a header row of the columns' HeaderText
// and one row per record of ItemsSource that passes View.Filter, each cell bound to its column's
// MappingName. Swiping a row right shows LeftSwipeTemplate over it and raises SwipeEnded with the
// record and its row index (the header is row 0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public enum ColumnSizer { None, Auto, Star, LastColumnFill, SizeToHeader }

    public enum SelectionMode { None, Single, Multiple, SingleDeselect }

    public enum VerticalOverScrollMode { Bounce, None }

    public class SwipeEndedEventArgs : EventArgs
    {
        public SwipeEndedEventArgs(object rowData, int rowIndex)
        {
            RowData = rowData;
            RowIndex = rowIndex;
        }

        public object RowData { get; }
        public int RowIndex { get; }
    }

    public abstract class GridColumn : BindableObject
    {
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
        public bool AllowEditing { get; set; }

        internal abstract View CreateCell();
    }

    public class GridTextColumn : GridColumn
    {
        internal override View CreateCell()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, MappingName);
            return label;
        }
    }

    public class GridSwitchColumn : GridColumn
    {
        internal override View CreateCell()
        {
            var toggle = new Switch { IsEnabled = AllowEditing };
            toggle.SetBinding(Switch.IsToggledProperty, MappingName);
            return toggle;
        }
    }

    /// <summary>The records the grid shows; Filter takes effect on RefreshFilter.</summary>
    public class GridCollectionView
    {
        private readonly SfDataGrid grid;

        internal GridCollectionView(SfDataGrid grid) => this.grid = grid;

        public Predicate<object> Filter { get; set; }

        public void RefreshFilter() => grid.Refresh();
    }

    public class SfDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfDataGrid)bindable).OnItemsSourceChanged());

        private View swipeView;

        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ObservableCollection<GridColumn> Columns { get; set; } = new ObservableCollection<GridColumn>();
        public DataTemplate LeftSwipeTemplate { get; set; }
        public GridCollectionView View { get; private set; }
        public bool AllowSwiping { get; set; }
        /// <summary>
        /// AutoGenerateColumns, the dragging, resizing, sorting, deleting and grid-level editing
        /// switches, ColumnSizer and SelectionMode are stored but never read, so only the Columns
        /// added by hand are shown, with fixed auto widths and no selection; Syncfusion's grid acts
        /// on each of these settings.
        /// </summary>
        public bool AllowDraggingColumn { get; set; }
        public bool AllowResizingColumn { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowDeleting { get; set; }
        public bool AllowEditing { get; set; }
        public ColumnSizer ColumnSizer { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public VerticalOverScrollMode VerticalOverScrollMode { get; set; }

        public void ResetSwipeOffset()
        {
            if (swipeView != null && Content is ScrollView scroll)
                ((Grid)scroll.Content).Children.Remove(swipeView);
            swipeView = null;
        }

        private void OnItemsSourceChanged()
        {
            View = ItemsSource == null ? null : new GridCollectionView(this);
            Refresh();
        }

        /// <summary>
        /// Rebuilds every header, row and cell from scratch, and runs only when ItemsSource is set
        /// or RefreshFilter is called, so records added to or removed from the collection
        /// afterwards and later edits to Columns are not shown; Syncfusion's grid follows such
        /// collection changes itself.
        /// </summary>
        internal void Refresh()
        {
            swipeView = null;
            var grid = new Grid();
            foreach (var column in Columns)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            for (var column = 0; column < Columns.Count; column++)
                grid.Children.Add(new Label { Text = Columns[column].HeaderText, FontAttributes = FontAttributes.Bold }, column, 0);
            var row = 1;
            if (ItemsSource is IEnumerable records)
            {
                foreach (var record in records)
                {
                    if (View?.Filter != null && !View.Filter(record))
                        continue;
                    var rowIndex = row;
                    var cells = new List<View>();
                    for (var column = 0; column < Columns.Count; column++)
                    {
                        var cell = Columns[column].CreateCell();
                        cell.BindingContext = record;
                        grid.Children.Add(cell, column, rowIndex);
                        cells.Add(cell);
                    }
                    var swipe = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
                    swipe.Swiped += (sender, e) => OnRowSwiped(grid, record, rowIndex);
                    cells.ForEach(cell => cell.GestureRecognizers.Add(swipe));
                    row++;
                }
            }
            Content = new ScrollView { Orientation = ScrollOrientation.Both, Content = grid };
        }

        private void OnRowSwiped(Grid grid, object record, int rowIndex)
        {
            if (!AllowSwiping)
                return;
            ResetSwipeOffset();
            if (LeftSwipeTemplate != null)
            {
                swipeView = (View)LeftSwipeTemplate.CreateContent();
                swipeView.BindingContext = record;
                grid.Children.Add(swipeView, 0, Math.Max(1, Columns.Count), rowIndex, rowIndex + 1);
            }
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs(record, rowIndex));
        }
    }
}

// Stand-in for Syncfusion's SfListView (not served here): it builds one view per item of
// ItemsSource from ItemTemplate, lays them out in rows of the GridLayout's SpanCount (one column
// otherwise), and raises ItemTapped with the item when one is tapped.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height, DynamicHeight }

    public enum SelectionMode { None, Single, Multiple, SingleDeselect }

    public class LayoutBase { }

    public class LinearLayout : LayoutBase { }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData) => ItemData = itemData;

        public object ItemData { get; }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).OnItemsSourceChanged(oldValue, newValue));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).Refresh());

        public static readonly BindableProperty IsScrollingEnabledProperty =
            BindableProperty.Create(nameof(IsScrollingEnabled), typeof(bool), typeof(SfListView), true,
                propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).Refresh());

        private LayoutBase layoutManager = new LinearLayout();

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public bool IsScrollingEnabled
        {
            get => (bool)GetValue(IsScrollingEnabledProperty);
            set => SetValue(IsScrollingEnabledProperty, value);
        }

        public LayoutBase LayoutManager
        {
            get => layoutManager;
            set { layoutManager = value; Refresh(); }
        }

        public Thickness ItemSpacing { get; set; }
        public AutoFitMode AutoFitMode { get; set; }
        /// <summary>
        /// SelectionMode is stored but never read, so tapping an item only raises ItemTapped and
        /// selects nothing; Syncfusion's list view tracks and highlights a selection according to
        /// this mode.
        /// </summary>
        public SelectionMode SelectionMode { get; set; }
        public double ItemSize { get; set; } = -1;

        private void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += OnCollectionChanged;
            Refresh();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        /// <summary>
        /// Each call discards and recreates every item view, with no reuse of views while scrolling
        /// as Syncfusion's list view does; changes to ItemSpacing, AutoFitMode, ItemSize or to
        /// SpanCount on the GridLayout already set show only at the next rebuild.
        /// </summary>
        private void Refresh()
        {
            var span = Math.Max(1, (LayoutManager as GridLayout)?.SpanCount ?? 1);
            var grid = new Grid();
            for (var column = 0; column < span; column++)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var index = 0;
            if (ItemsSource != null && ItemTemplate != null)
            {
                foreach (var item in ItemsSource)
                {
                    var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                    var view = (View)template.CreateContent();
                    view.BindingContext = item;
                    view.Margin = ItemSpacing;
                    if (AutoFitMode == AutoFitMode.None && ItemSize > 0)
                        view.HeightRequest = ItemSize;
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (sender, e) => ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
                    view.GestureRecognizers.Add(tap);
                    grid.Children.Add(view, index % span, index / span);
                    index++;
                }
            }
            Content = IsScrollingEnabled ? new ScrollView { Content = grid } : (View)grid;
        }
    }
}

// Stand-in for Syncfusion's SfDataPager (not served here): PagedSource is the current page of
// Source, PageSize records long, and a row of numbered buttons moves between pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms.DataPager
{
    public class SfDataPager : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(object), typeof(SfDataPager), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfDataPager)bindable).MoveToPage(0));

        public static readonly BindableProperty PagedSourceProperty =
            BindableProperty.Create(nameof(PagedSource), typeof(IEnumerable), typeof(SfDataPager), null);

        private int pageSize = 10;

        public object Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public IEnumerable PagedSource
        {
            get => (IEnumerable)GetValue(PagedSourceProperty);
            private set => SetValue(PagedSourceProperty, value);
        }

        public int PageSize
        {
            get => pageSize;
            set { pageSize = value; MoveToPage(0); }
        }

        public int NumericButtonCount { get; set; } = 5;

        public void MoveToPage(int pageIndex)
        {
            var records = (Source as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            var pageCount = (records.Count + PageSize - 1) / PageSize;
            PagedSource = records.Skip(pageIndex * PageSize).Take(PageSize).ToList();
            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Only the first NumericButtonCount pages get a button, and there are no first,
            // previous, next or last buttons, so later pages can't be reached by tapping here;
            // Syncfusion's pager has navigation buttons for moving through every page.
            for (var page = 0; page < Math.Min(pageCount, NumericButtonCount); page++)
            {
                var target = page;
                var button = new Button { Text = (page + 1).ToString(), IsEnabled = page != pageIndex };
                button.Clicked += (sender, e) => MoveToPage(target);
                buttons.Children.Add(button);
            }
            Content = buttons;
        }
    }
}

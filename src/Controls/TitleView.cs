/*
 * Builds a title bar in code as a three-column grid. The middle star column holds the title label,
 * and the two auto-width side columns take the leading and trailing views. Each bindable
 * property's change callback does the rendering: it copies the new value onto the label or, for
 * the side views, swaps the old view out of its grid column and the new one in.
 */
using Xamarin.Forms;

namespace MidaVel.Controls
{
    /// <summary>
    /// A page's title bar: the leading view, the title and the trailing view in one row.
    /// </summary>
    public class TitleView : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.Text = (string)newValue);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.FontFamily = (string)newValue);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TitleView), 16d,
                propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.FontSize = (double)newValue);

        /// <summary>
        /// Column 0 is the leading slot; setting the property back to null only removes the old
        /// view.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty =
            BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(TitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).SetSlot(0, (View)oldValue, (View)newValue));

        public static readonly BindableProperty TrailingViewProperty =
            BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(TitleView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).SetSlot(2, (View)oldValue, (View)newValue));

        /// <summary>
        /// Font size 16 mirrors FontSizeProperty's default, because the callback fires only when
        /// the value differs from that default.
        /// </summary>
        private readonly Label titleLabel = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 16d };
        private readonly Grid bar = new Grid { Padding = new Thickness(8), ColumnSpacing = 8 };

        public TitleView()
        {
            bar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The title sits in the star column, so it takes all the width the side views leave.
            bar.Children.Add(titleLabel, 1, 0);
            Content = bar;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public View LeadingView
        {
            get => (View)GetValue(LeadingViewProperty);
            set => SetValue(LeadingViewProperty, value);
        }

        public View TrailingView
        {
            get => (View)GetValue(TrailingViewProperty);
            set => SetValue(TrailingViewProperty, value);
        }

        /// <summary>
        /// Removes by reference, so only the view that was set before is taken out; with both views
        /// null nothing changes. Example: setting TrailingView from A to B removes A and adds B at
        /// column 2, row 0.
        /// </summary>
        private void SetSlot(int column, View oldView, View newView)
        {
            if (oldView != null)
                bar.Children.Remove(oldView);
            if (newView != null)
                bar.Children.Add(newView, column, 0);
        }
    }
}

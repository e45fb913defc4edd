/*
 * Builds in code the item template for health-care category cards. Each item becomes a card whose
 * left-edge colour indicator is bound to BackgroundGradientStart. The card holds a grid with the
 * category name and percentage stacked on the left and the value on the right. Styles and fonts
 * come from a lookup that checks the page's resources before the application's.
 */
using Syncfusion.XForms.Cards;
using System.ComponentModel;
using MidaVel.ViewModels.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MidaVel.Views.Dashboard
{
    [Preserve(AllMembers = true)]
    public partial class HealthCarePage : ContentPage
    {
        #region CATEGORY TEMPLATE

        private DataTemplate CreateCategoryTemplate()
        {
            // The factory runs once for each item shown, so every card gets its own controls, and
            // the bindings resolve against that item's BindingContext.
            return new DataTemplate(() =>
            {
                var card = new SfCardView();
                card.SetValue(SfCardView.CornerRadiusProperty, new Thickness(4));
                card.SetBinding(SfCardView.IndicatorColorProperty, "BackgroundGradientStart");
                card.SetValue(SfCardView.IndicatorPositionProperty, IndicatorPosition.Left);
                card.SetValue(SfCardView.IndicatorThicknessProperty, 8d);

                var grid = new Grid
                {
                    RowSpacing = 4,
                    Padding = new Thickness(16)
                };
                // Two auto-height rows hold the category name on top and the percentage below.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var categoryLabel = new Label();
                categoryLabel.SetBinding(Label.TextProperty, "Category");
                categoryLabel.Style = (Style)FindStaticResource("LabelStyle");
                grid.Children.Add(categoryLabel);

                var valueLabel = new Label();
                Grid.SetColumn(valueLabel, 1);
                // Spanning both rows and centring vertically keeps the value aligned with the
                // middle of the two-line stack.
                Grid.SetRowSpan(valueLabel, 2);
                valueLabel.FontSize = 16;
                valueLabel.Style = (Style)FindStaticResource("LabelStyle");
                valueLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                valueLabel.VerticalOptions = LayoutOptions.Center;
                valueLabel.SetBinding(Label.TextProperty, "CategoryValue");
                grid.Children.Add(valueLabel);

                var percentageLabel = new Label();
                Grid.SetRow(percentageLabel, 1);
                percentageLabel.SetBinding(Label.TextProperty, "CategoryPercentage");
                percentageLabel.FontSize = 12;
                // A dynamic resource updates the colour if the "Gray-700" entry is replaced later,
                // unlike the one-time static lookups.
                percentageLabel.SetDynamicResource(Label.TextColorProperty, "Gray-700");
                percentageLabel.Style = (Style)FindStaticResource("LabelStyle");
                // The resource must be an OnPlatform<string>, whose implicit conversion gives the
                // current platform's font name.
                percentageLabel.FontFamily = (OnPlatform<string>)FindStaticResource("Montserrat-Medium");
                grid.Children.Add(percentageLabel);

                card.Content = grid;
                return card;
            });
        }

        /// <summary>
        /// Tries the page's Resources first and falls back to Application.Current.Resources, whose
        /// indexer throws KeyNotFoundException when the key is absent there as well.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;

            return Application.Current.Resources[key];
        }
        #endregion
    }

}

// Stand-in for Syncfusion's SfCardView (not served here): a ContentView painted with its card
// colour, or with its BackgroundGradient when one is given.
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    public enum IndicatorPosition { Left, Top, Right, Bottom }

    public class SfCardView : ContentView
    {
        public static readonly BindableProperty CardBackgroundColorProperty =
            BindableProperty.Create(nameof(CardBackgroundColor), typeof(Color), typeof(SfCardView), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCardView)bindable).BackgroundColor = (Color)newValue);

        public static readonly BindableProperty BackgroundGradientProperty =
            BindableProperty.Create(nameof(BackgroundGradient), typeof(Brush), typeof(SfCardView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfCardView)bindable).Background = (Brush)newValue);

        /// <summary>
        /// CornerRadius, HasShadow and the indicator settings are stored but never drawn here,
        /// whereas Syncfusion's card draws rounded corners, a shadow and an indicator strip from
        /// them.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfCardView), default(Thickness));

        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(SfCardView), true);

        public static readonly BindableProperty IndicatorColorProperty =
            BindableProperty.Create("IndicatorColor", typeof(Color), typeof(SfCardView), Color.Default);

        public static readonly BindableProperty IndicatorPositionProperty =
            BindableProperty.Create("IndicatorPosition", typeof(IndicatorPosition), typeof(SfCardView), IndicatorPosition.Left);

        public static readonly BindableProperty IndicatorThicknessProperty =
            BindableProperty.Create("IndicatorThickness", typeof(double), typeof(SfCardView), 0d);

        public Color CardBackgroundColor
        {
            get => (Color)GetValue(CardBackgroundColorProperty);
            set => SetValue(CardBackgroundColorProperty, value);
        }

        public Brush BackgroundGradient
        {
            get => (Brush)GetValue(BackgroundGradientProperty);
            set => SetValue(BackgroundGradientProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }
    }
}

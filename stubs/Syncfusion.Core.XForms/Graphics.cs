// Stand-in for Syncfusion's gradient types (not served here): they are Xamarin.Forms brushes, and
// SfGradientView paints its BackgroundBrush as its Background.
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientView : ContentView
    {
        public static readonly BindableProperty BackgroundBrushProperty =
            BindableProperty.Create(nameof(BackgroundBrush), typeof(Brush), typeof(SfGradientView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfGradientView)bindable).Background = (Brush)newValue);

        public Brush BackgroundBrush
        {
            get => (Brush)GetValue(BackgroundBrushProperty);
            set => SetValue(BackgroundBrushProperty, value);
        }
    }

    public class SfLinearGradientBrush : Xamarin.Forms.LinearGradientBrush { }

    public class SfGradientStop : Xamarin.Forms.GradientStop { }

    public class LinearGradientBrush : Xamarin.Forms.LinearGradientBrush { }

    public class GradientStop : Xamarin.Forms.GradientStop { }
}

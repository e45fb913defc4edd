/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MidaVel.Views.Tracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDeliveryTrackingPage : ContentPage
    {
        public ProductDeliveryTrackingPage()
        {
            // Builds the XAML-defined controls, so it must run before named elements are used.
            InitializeComponent();
        }
    }
}

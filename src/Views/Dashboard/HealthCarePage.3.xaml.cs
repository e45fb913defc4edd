using System.Net.Http;
using MidaVel.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaVel.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCarePage : ContentPage
    {
        /// <summary>
        /// Layout comes from the XAML file; compiled XAML reports markup errors at build time.
        /// </summary>
        public HealthCarePage()
        {
            // Must run first, since named elements from the markup are null until it returns.
            InitializeComponent();
        }
    }
}

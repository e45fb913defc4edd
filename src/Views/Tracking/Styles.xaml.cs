/*
 * Resource dictionary whose entries come from its paired XAML, compiled ahead of time and kept
 * from linker removal.
 */
using Xamarin.Forms.Xaml;

namespace MidaVel.Views.Tracking {
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Styles : Xamarin.Forms.ResourceDictionary {
        
        public Styles() {
            // Without this call the dictionary holds none of the resources declared in XAML.
            this.InitializeComponent();
        }
    }
}

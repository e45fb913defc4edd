/*
 * A resource dictionary whose entries come from its XAML, loaded by the constructor.
 */
namespace MidaVel.Views.Forms
{
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Styles : Xamarin.Forms.ResourceDictionary
    {
        public Styles()
        {
            this.InitializeComponent();
        }
    }
}

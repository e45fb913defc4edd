/*
 * Code-behind that only loads the sign-in page's compiled XAML, which declares its layout,
 * bindings and view model.
 */
using Syncfusion.ListView.XForms;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MidaVel.ViewModels.Forms;
using MidaVel.Controls;

namespace MidaVel.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            // Without this call none of the XAML controls or the binding context exist, so the
            // page stays empty.
            InitializeComponent();
        }
    }
}

/*
 * Shows a dashboard page from its XAML, framed by a control template that is built from a title
 * bar template.
 */
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using MidaVel.ViewModels.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaVel.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCarePage : ContentPage
    {
        public HealthCarePage()
        {
            InitializeComponent();
            // The page is passed in parentValues, and LoadDataTemplate is handed over as a factory
            // rather than called here.
            ControlTemplate = new ControlTemplate(new TitleBarTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
        }
    }
}

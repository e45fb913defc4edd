using System;
using MidaVel.Shared;
using MidaVel.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaVel
{
    /// <summary>
    /// The application the phone OS starts: points the API calls at the server, opens the local
    /// DB and shows the login page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Images are served under the API server's base URL.
        /// </summary>
        public static string BaseImageUrl { get; set; }

        public App()
        {
            InitializeComponent();
            // The API server's base URL comes from MIDAVEL_BASE_URL, else the local API replacement.
            Main.BaseUrl = Environment.GetEnvironmentVariable("MIDAVEL_BASE_URL") ?? "http://localhost:5080/";
            BaseImageUrl = Main.BaseUrl + "Images/";
            Main.InitializeSettings();
            MainPage = new LoginPage();
        }
    }
}

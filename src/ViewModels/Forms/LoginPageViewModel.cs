/*
 * Drives the login page through three commands. Login checks both fields, awaits Main.LoginAPI
 * and, on success, replaces the whole main page with the dashboard. Contact-us and about-us first
 * load the public info through Main.GetFreeInfo, then open the branches page or an alert. Each
 * message the user should see goes through StatusMsg, which notifies the bound label.
 */
using MidaVel.Shared;
using MidaVel.Views.ContactUs;
using MidaVel.Views.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MidaVel.ViewModels.Forms
{
    /// <summary>
    /// Backs the login page: logs the user in and opens the dashboard, or shows the branches and
    /// the about text that anyone may see. Failures are left in StatusMsg.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LoginPageViewModel : LoginViewModel
    {
        private string password;
        private string statusMsg;

        public LoginPageViewModel()
        {
            LoginCommand = new Command(LoginClicked);
            ContactUsCommand = new Command(ContactUsClicked);
            AboutUsCommand = new Command(AboutUsClicked);
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                NotifyPropertyChanged("Password");
            }
        }

        public string StatusMsg
        {
            get
            {
                return statusMsg;
            }
            set
            {
                statusMsg = value;
                NotifyPropertyChanged("StatusMsg");
            }
        }

        public Command LoginCommand { get; set; }

        public Command ContactUsCommand { get; set; }

        public Command AboutUsCommand { get; set; }

        /// <summary>
        /// Empty fields stop before any call, but whitespace-only values pass this check and reach
        /// the API.
        /// </summary>
        private async void LoginClicked(object obj)
        {
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
            {
                StatusMsg = "Enter your username and password";
                return;
            }
            StatusMsg = "Logging in...";
            if (await Main.LoginAPI(Username, Password))
            {
                StatusMsg = "";
                // Assigning MainPage, rather than pushing a page, leaves no login page to navigate
                // back to.
                Application.Current.MainPage = new HealthCarePage();
            }
            else
                StatusMsg = "Wrong username or password";
        }

        /// <summary>
        /// The contact details are loaded again on each tap; nothing is cached here.
        /// </summary>
        private async void ContactUsClicked(object obj)
        {
            if (await Main.GetFreeInfo())
                await Application.Current.MainPage.Navigation.PushModalAsync(new ContactUsPage());
            else
                StatusMsg = "Could not load the contact details";
        }

        private async void AboutUsClicked(object obj)
        {
            // Reads the about text from Main.FreeInfo only after GetFreeInfo returned true.
            if (await Main.GetFreeInfo())
                await Application.Current.MainPage.DisplayAlert("About us", Main.FreeInfo.AboutUs, "OK");
            else
                StatusMsg = "Could not load the about text";
        }
    }
}

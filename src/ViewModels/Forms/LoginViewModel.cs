using Xamarin.Forms.Internals;

namespace MidaVel.ViewModels.Forms
{
    /// <summary>
    /// Base of the login and forgot-password view models: the username both pages ask for.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LoginViewModel : BaseViewModel
    {
        private string username;

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
                NotifyPropertyChanged("Username");
            }
        }
    }
}

using System.ComponentModel;

namespace MidaVel.ViewModels
{
    /// <summary>
    /// Base of the view models: raises a change notice for a property by its name.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

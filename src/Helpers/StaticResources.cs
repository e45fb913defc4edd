using Xamarin.Forms;

namespace MidaVel.Helpers
{
    public static class StaticResources
    {
        /// <summary>
        /// Looks a key up in the application's resources; default when it is not there.
        /// </summary>
        public static T GetResource<T>(string key)
        {
            return Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : default(T);
        }
    }
}

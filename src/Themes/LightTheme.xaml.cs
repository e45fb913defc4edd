/*
 * Code-behind for a Xamarin.Forms resource dictionary whose XAML resources are loaded by
 * InitializeComponent in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MidaVel.Themes
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LightTheme()
        {
            InitializeComponent();
        }
    }
}

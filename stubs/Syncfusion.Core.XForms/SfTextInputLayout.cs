// Stand-in for Syncfusion's SfTextInputLayout (not served here): a plain ContentView around its
// input view.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType { None, Filled, Outlined }

    public class SfTextInputLayout : ContentView
    {
        public ContainerType ContainerType { get; set; }
        public string Hint { get; set; }
        public bool IsHintAlwaysFloated { get; set; }
        public double OutlineCornerRadius { get; set; }
    }
}

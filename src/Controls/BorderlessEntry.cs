using Xamarin.Forms;

namespace MidaVel.Controls
{
    /// <summary>
    /// An entry that the platform draws without its own border; the page's SfBorder draws one.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}

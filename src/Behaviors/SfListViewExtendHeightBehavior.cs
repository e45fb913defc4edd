using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace MidaVel.Behaviors
{
    /// <summary>
    /// Lets the list take the height of all its items, so the page's own scroll view scrolls it.
    /// </summary>
    public class SfListViewExtendHeightBehavior : Behavior<SfListView>
    {
        protected override void OnAttachedTo(SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.IsScrollingEnabled = false;
        }
    }
}

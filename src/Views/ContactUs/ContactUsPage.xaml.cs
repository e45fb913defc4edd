/*
 * Builds, in code, a scrolling page of branch contact cards. The constructor binds a stack layout
 * to Shared.Main.FreeInfo.Branches and uses LoadBranchMarkerTemplate to build one card per branch,
 * with a pin image below it. Each card's header, address, email and phone labels bind by property
 * name to that branch item. FindStaticResource supplies fonts and styles, looking in page
 * resources first and then in application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MidaVel.Views.ContactUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    public partial class ContactUsPage : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Lists the branches that Main.GetFreeInfo loaded, each drawn by LoadBranchMarkerTemplate.
        /// </summary>
        public ContactUsPage()
        {
            Title = "Contact us";
            var branches = new StackLayout { Padding = new Thickness(16), Spacing = 16 };
            // DataTemplate calls LoadBranchMarkerTemplate once for each item, and each built view
            // gets that branch as its BindingContext, so names such as "Header" resolve against
            // the branch.
            BindableLayout.SetItemTemplate(branches, new DataTemplate(LoadBranchMarkerTemplate));
            // The collection is read here once, so later additions appear only if it raises
            // collection-changed notifications.
            BindableLayout.SetItemsSource(branches, Shared.Main.FreeInfo.Branches);
            // The ScrollView is needed because a StackLayout does not scroll when the branches
            // overflow the screen.
            Content = new ScrollView { Content = branches };
        }

        private object LoadBranchMarkerTemplate()
        {
            var root = new StackLayout();

            var card = new Frame
            {
                Margin = new Thickness(0),
                Padding = new Thickness(16, 0, 9, 0),
                CornerRadius = 5f,
                HasShadow = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            // Background and border share one dynamic key, so the border blends into the card and
            // both follow any runtime change to that resource.
            card.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
            card.SetDynamicResource(Frame.BorderColorProperty, "Gray-White");

            var details = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Start
            };

            var header = new Label
            {
                Margin = new Thickness(0, 16, 0, 4),
                FontFamily = (OnPlatform<string>)FindStaticResource("Montserrat-SemiBold"),
                FontSize = 16d,
                LineHeight = Device.RuntimePlatform == Device.Android ? 1.5 : -1d
            };
            header.SetBinding(Label.TextProperty, "Header");
            header.SetDynamicResource(Label.TextColorProperty, "Gray-900");
            details.Children.Add(header);

            var address = new Label
            {
                FontSize = 12d,
                Style = (Style)FindStaticResource("labelStyle")
            };
            address.SetBinding(Label.TextProperty, "BranchAddress");
            details.Children.Add(address);

            var email = new Label
            {
                FontSize = 12d,
                Style = (Style)FindStaticResource("labelStyle")
            };
            email.SetBinding(Label.TextProperty, "EmailId");
            details.Children.Add(email);

            var phone = new Label
            {
                Margin = new Thickness(0, 0, 0, 16),
                FontSize = 12d,
                Style = (Style)FindStaticResource("labelStyle")
            };
            phone.SetBinding(Label.TextProperty, "PhoneNumber");
            details.Children.Add(phone);

            card.Content = details;
            root.Children.Add(card);

            // The pin sits in root below the card, not inside the frame.
            var pin = new Image
            {
                Margin = new Thickness(10, 5, 0, 0),
                HeightRequest = 25d,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 25d
            };
            pin.SetBinding(Image.SourceProperty, "PinImage");
            root.Children.Add(pin);

            return root;
        }

        private object FindStaticResource(string key)
        {
            // Page resources are checked first, so a page-level key overrides an application-level
            // key with the same name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            // Returning null for a missing key leaves the Style or font unset rather than failing.
            return null;
        }
    }
}

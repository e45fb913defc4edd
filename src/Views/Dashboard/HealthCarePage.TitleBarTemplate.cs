/*
 * Builds the dashboard's title bar in code as a data-template root: a StackLayout holding a
 * TitleView, with a ContentPresenter under it. The title and the profile image bind to
 * WelcomeUsername and ProfileImage on the BindingContext of the element named healthCarePage,
 * which is found through the name scopes of parentValues. Fonts and styles come from the first
 * parentValues element that has the key, then from the application. parentValues must be set
 * before LoadDataTemplate runs.
 */
using System;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using MidaVel.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MidaVel.Views.Dashboard
{
    public partial class HealthCarePage : ContentPage
    {
        private sealed class TitleBarTemplate
        {
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var rootLayout = new StackLayout();
                var nameScope = new NameScope();
                // The root gets a fresh name scope, so names registered here are kept apart from
                // any outer scope.
                NameScope.SetNameScope(rootLayout, nameScope);
                ((INameScope)nameScope).RegisterName("rootLayout", rootLayout);
                // An existing StyleId is kept; only an unset one takes the registered name.
                if (rootLayout.StyleId == null)
                    rootLayout.StyleId = "rootLayout";
                rootLayout.Spacing = 0d;

                var titleView = new TitleView();
                titleView.SetBinding(TitleView.TitleProperty, new Binding("BindingContext.WelcomeUsername", source: FindReference("healthCarePage")));
                titleView.FontFamily = (OnPlatform<string>)FindResource("Montserrat-Medium");
                titleView.SetValue(TitleView.FontSizeProperty, 16d);

                var menuButton = new SfButton();
                menuButton.SetBinding(SfButton.CommandProperty, new TemplateBinding("BindingContext.menuCommand"));
                menuButton.SetValue(SfBorder.CornerRadiusProperty, new Thickness(4d));
                menuButton.HorizontalOptions = LayoutOptions.Start;
                menuButton.Style = (Style)FindResource("IconButtonStyle");
                menuButton.Text = (string)FindResource("Menu");
                titleView.SetValue(TitleView.LeadingViewProperty, menuButton);

                var profileBorder = new SfBorder();
                profileBorder.SetDynamicResource(SfBorder.BackgroundColorProperty, "Gray-200");
                profileBorder.SetDynamicResource(SfBorder.BorderColorProperty, "Gray-White");
                profileBorder.Style = (Style)FindResource("ProfileBorderStyle");

                var profileImage = new Image
                {
                    HeightRequest = 40d,
                    WidthRequest = 40d
                };
                // Downloaded profile images are cached for 14 days before being fetched again.
                var profileImageSource = new UriImageSource
                {
                    CacheValidity = TimeSpan.FromDays(14),
                    CachingEnabled = true
                };
                profileImageSource.SetBinding(UriImageSource.UriProperty, new Binding("BindingContext.ProfileImage", source: FindReference("healthCarePage")));
                profileImage.Source = profileImageSource;
                profileBorder.Content = profileImage;
                titleView.SetValue(TitleView.TrailingViewProperty, profileBorder);

                rootLayout.Children.Add(titleView);
                // The presenter shows the templated page's own content below the title bar.
                rootLayout.Children.Add(new ContentPresenter());
                return rootLayout;
            }

            /// <summary>
            /// Walks parentValues in order and returns the first match from any element's name
            /// scope. Elements without a scope are skipped, and null comes back when nothing
            /// matches. A null parentValues throws in the loop.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (var value in parentValues)
                {
                    if (value is BindableObject bindable)
                    {
                        var scope = NameScope.GetNameScope(bindable);
                        var found = scope?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Searches in the same order as FindReference, then the application's resources. A
            /// miss returns null, which the (Style), (string) and (OnPlatform&lt;string&gt;) casts
            /// in LoadDataTemplate pass through as null.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var value in parentValues)
                {
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appResource))
                    return appResource;
                return null;
            }
        }
    }
}

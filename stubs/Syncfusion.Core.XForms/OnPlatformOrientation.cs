// Stand-in for Syncfusion's orientation-aware XAML values (not served here): each gives the value
// for the running device idiom, in portrait, as no device reports an orientation.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Core
{
    public class OnPlatformOrientationStringValue : IMarkupExtension<string>
    {
        public string Default { get; set; }
        public string iOSPhoneLandscape { get; set; }
        public string iOSTabletLandscape { get; set; }

        /// <summary>
        /// Gives Default on every platform and idiom; iOSPhoneLandscape and iOSTabletLandscape are
        /// never read, unlike Syncfusion's extension.
        /// </summary>
        public string ProvideValue(IServiceProvider serviceProvider) => Default;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    public class OnPlatformOrientationThickness : IMarkupExtension<Thickness>
    {
        public Thickness Desktop { get; set; }
        public Thickness PhoneLandscape { get; set; }
        public Thickness PhonePortrait { get; set; }
        public Thickness TabletLandscape { get; set; }
        public Thickness TabletPortrait { get; set; }

        public Thickness ProvideValue(IServiceProvider serviceProvider)
        {
            switch (Device.Idiom)
            {
                case TargetIdiom.Desktop: return Desktop;
                case TargetIdiom.Tablet: return TabletPortrait;
                default: return PhonePortrait;
            }
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}

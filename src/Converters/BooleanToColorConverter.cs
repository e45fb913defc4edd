using System;
using System.Globalization;
using MidaVel.Helpers;
using Xamarin.Forms;

namespace MidaVel.Converters
{
    /// <summary>
    /// Gives a colour for a flag. Parameter 0: an entry's border, the primary colour while it is
    /// focused and gray otherwise.
    /// </summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter?.ToString() == "0" && value is bool focused)
                return StaticResources.GetResource<Color>(focused ? "PrimaryColor" : "Gray-300");
            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

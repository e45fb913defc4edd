using System;
using System.Globalization;
using MidaVel.Helpers;
using Xamarin.Forms;

namespace MidaVel.Converters
{
    /// <summary>
    /// Colours a scheduled time: red once it has passed, green while it is still ahead.
    /// </summary>
    public class DatetimeToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime time)
                return StaticResources.GetResource<Color>(time < DateTime.Now ? "Red" : "Green");
            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

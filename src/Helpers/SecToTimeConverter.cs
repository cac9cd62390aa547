/*
 * Turns a whole number of seconds into hours and two-digit minutes for one-way WPF bindings.
 * Leftover seconds are dropped, and converting back yields null.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace WorkplaceAngel.Helpers
{
    [ValueConversion(typeof(Int32), typeof(String))]
    public class SecToTimeConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int totalSeconds = System.Convert.ToInt32(value);
            int hours = totalSeconds / 3600;
            // This gives the minutes within the hour: 3725 seconds is 1 hour and 62 total minutes,
            // minus 60, so 2, which is shown as "1:02".
            int minutes = (totalSeconds / 60) - (hours * 60);
            
            String resString = "";
            resString += hours.ToString() + ':';
            resString += minutes < 10 ? "0" + minutes.ToString() : minutes.ToString();
            return resString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}

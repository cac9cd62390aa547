/*
 * Inverts a boolean in both binding directions, so a WPF control can show or write back the
 * opposite of its source value.
 */
using System;
using System.Windows.Data;

namespace WorkplaceAngel.Helpers
{
    [ValueConversion(typeof(int), typeof(string))]
    public class BoolNotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // Unboxing needs a real bool: null or any other boxed type throws.
            return (bool)value == false ? true : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            return (bool)value == false ? true : false;
        }

    }
}

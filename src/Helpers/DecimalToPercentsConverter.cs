using System;
using System.Windows.Data;
using System.Globalization;

namespace WorkplaceAngel.Helpers
{
    /// <summary>
    /// Converts a number to a percentage string by multiplying it by 100.
    /// 0.1 is converted to 10%
    /// </summary>
    [ValueConversion(typeof(int), typeof(String))]
    public class DecimalToPercentsConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            //0.00 gives 0%, 0.09 is a 9% and so on
            decimal input = System.Convert.ToDecimal(value);
            // Rounding is to the nearest whole percent, with ties going to even: 0.125 becomes 12%
            // and 0.135 becomes 14%. A null value gives "0%".
            String result = (System.Convert.ToInt32(input * 100).ToString()) + '%';
            return result;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // The conversion is one-way, so a binding writing back receives null.
            return null;
        }
    }
}

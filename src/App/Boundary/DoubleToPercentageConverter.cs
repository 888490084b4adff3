/*
 * Formats a bound number as a percentage text with two decimals for one-way WPF bindings, and
 * throws if asked to convert back.
 */
using System;
using System.Windows.Data;

namespace Timeline.Converter
{
    class DoubleToPercentageConverter
        : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only string and double targets are accepted; any other target type throws.
            if (targetType != typeof(string) && targetType != typeof(double))
            {
                throw new InvalidOperationException("The target must be a String.");
            }

            // The value goes through its string form, so anything whose ToString parses as a
            // double works, while null throws. For example, 0.1234 becomes 12.34 percent in the
            // current culture's pattern.
            double v = double.Parse(value.ToString());
            return String.Format("{0:P2}",v);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

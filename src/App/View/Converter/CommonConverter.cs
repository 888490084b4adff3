/*
 * Holds two one-way display converters: one turns a date-time into its short date text, and the
 * other turns null into fallback text. Both throw if asked to convert back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Timeline.Converter
{
    class DateTimeToDateStringConverter
        : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a DateTime; null or any other type throws at the cast.
            return ((DateTime)(value)).ToShortDateString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
    class NullToStringConverter
        : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes the converter parameter's text when a parameter is given, and an empty
            // string otherwise; any other value uses its own ToString.
            if (value == null)
            {
                if (parameter != null)
                {
                    return parameter.ToString();
                }
                return string.Empty;
            }
            return value.ToString();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

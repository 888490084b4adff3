/*
 * Converts time values to editable text and back for two-way bindings. A duration is shown in the
 * invariant constant format, and a date-time is reduced to its time of day. Text that fails to
 * parse falls back to a zero duration or to midnight today instead of raising an error.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Timeline.Converter
{
    class TimeSpanToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((TimeSpan)value).ToString("c");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TimeSpan timespent;
            // Parsing uses the current culture, so "01:30:00" yields one hour thirty minutes.
            if (!TimeSpan.TryParse(value.ToString(), out timespent))
            {
                timespent = TimeSpan.Zero;
            }
            return timespent;
        }

        #endregion
    }

    class DateTimeToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((DateTime)value).TimeOfDay.ToString("c");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TimeSpan time;
            if (TimeSpan.TryParse(value as string, out time))
            {
                // The parsed time is attached to today's date, so the bound value's original date
                // is not kept; "09:15" becomes today at 9:15.
                return DateTime.Today + time;
            }
            return DateTime.Today;
        }

        #endregion
    }
}

/*
 * Wraps a bound collection in a shadow collection of timeline view models with an identity
 * projection, for one-way bindings; converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Timeline.ViewModel;

namespace Timeline.Converter
{
    class TimeLineViewModelListConverter
        : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an INotifyCollectionChanged is passed on as null, and each item
            // maps to itself.
            return new System.Collections.Generic.ShadowCollection<ITimeLineViewModel, ITimeLineViewModel>(
                value as System.Collections.Specialized.INotifyCollectionChanged,
                vm => vm);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

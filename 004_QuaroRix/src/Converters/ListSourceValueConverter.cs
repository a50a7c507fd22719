using System.Collections;
using System.Globalization;

namespace QuaroRix.Converters
{
    /// <summary>
    /// Hands a list on as a list's items source; a missing list becomes an empty one, so the list shows no rows.
    /// </summary>
    public class ListSourceValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as IEnumerable ?? Array.Empty<object>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

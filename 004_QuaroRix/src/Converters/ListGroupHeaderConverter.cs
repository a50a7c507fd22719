/*
 * Converts list group keys into header text: strings pass through, and DateTime values become a
 * weekday, day, month and year string in the current culture.
 */
using System.Globalization;

namespace QuaroRix.Converters
{
    public class ListGroupHeaderConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null maps to null or false depending on the target type. Any other unsupported value
			// or target falls through to NotImplementedException.
			if (value == null)
			{
				if (targetType == typeof(string))
				{
					return null;
				}

                if (targetType == typeof(bool))
                {
                    return false;
                }

                if (targetType == typeof(ImageSource))
                {
                    return null;
                }
            }
			else
			{
				if (value is string) {
					if (targetType == typeof(string)) {
						return (string)value;
					}
				}
				else if (value is DateTime) {
					var dateTime = (DateTime)value;
					if (targetType == typeof(string)) {
						// Formatting uses CultureInfo.CurrentCulture, not the culture argument
						// passed to Convert.
						return dateTime.ToString("dddd, d. MMMM yyyy", CultureInfo.CurrentCulture);
					}
				}
			}

			throw new NotImplementedException();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}

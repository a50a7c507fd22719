/*
 * Carries a list item of two serialized strings, bez and text, each starting as an empty string
 * and set through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFaqListItem : jsonDataItem
	{
		[DataMember()]
		public string bez
		{
			get
			{
				return _bez;
			}

			set
			{
				SetProperty(ref _bez, value, null);
			}
		}

		[DataMember()]
		public string text
		{
			get
			{
				return _text;
			}

			set
			{
				SetProperty(ref _text, value, null);
			}
		}

		private string _bez = string.Empty;
		private string _text = string.Empty;
	}
}

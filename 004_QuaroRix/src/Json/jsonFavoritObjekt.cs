/*
 * Serializable item holding a single string, bez, which starts empty and is set through the
 * inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFavoritObjekt : jsonDataItem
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

		private string _bez = string.Empty;
	}
}

/*
 * Holds two serialized id lists, integer UIds and string FIds. Neither backing field has an
 * initializer, so both lists read null until assigned.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFeedFilter : jsonDataItem
	{
		private List<int> _UIds;
		private List<string> _FIds;

		[DataMember()]
		public List<int> UIds
		{
			get
			{
				return _UIds;
			}

			set
			{
				SetProperty(ref _UIds, value, null);
			}
		}

		[DataMember()]
		public List<string> FIds
		{
			get
			{
				return _FIds;
			}

			set
			{
				SetProperty(ref _FIds, value, null);
			}
		}
	}
}

/*
 * Serializable item combining a title, a text value, lists of jsonFuehrungsPersonListItem and
 * jsonFormularListItem, and attachment details (datei, dateibez, dateisize, dateiextension). Every
 * setter passes its value to the inherited SetProperty. The two lists start null, while all string
 * fields start empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFoerderungListItem : jsonDataItem
	{
		/// <summary>
		/// Both lists read null until assigned, so code iterating personen or formulare must check
		/// for null first.
		/// </summary>
		private List<jsonFuehrungsPersonListItem> _personen;
		private List<jsonFormularListItem> _formulare;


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

		/// <summary>
		/// This value is serialized under the key text but stored in _branchenid. No other member
		/// exposes _branchenid, so this property is its only way in or out.
		/// </summary>
		[DataMember()]
		public string text // Soll branchenid sein
		{
			get
			{
				return _branchenid;
			}

			set
			{
				SetProperty(ref _branchenid, value, null);
			}
		}

		[DataMember()]
		public List<jsonFuehrungsPersonListItem> personen
		{
			get
			{
				return _personen;
			}

			set
			{
				SetProperty(ref _personen, value, null);
			}
		}

		[DataMember()]
		public List<jsonFormularListItem> formulare
		{
			get
			{
				return _formulare;
			}

			set
			{
				SetProperty(ref _formulare, value, null);
			}
		}

		[DataMember()]
		public string datei
		{
			get
			{
				return _datei;
			}

			set
			{
				SetProperty(ref _datei, value, null);
			}
		}

		[DataMember()]
		public string dateibez
		{
			get
			{
				return _dateibez;
			}

			set
			{
				SetProperty(ref _dateibez, value, null);
			}
		}

		[DataMember()]
		public string dateisize
		{
			get
			{
				return _dateisize;
			}

			set
			{
				SetProperty(ref _dateisize, value, null);
			}
		}

		[DataMember()]
		public string dateiextension
		{
			get
			{
				return _dateiextension;
			}

			set
			{
				SetProperty(ref _dateiextension, value, null);
			}
		}

		#region Nicht im JSON enthalten

		/// <summary>
		/// These are plain backing fields without [DataMember]; the serializer reaches them only
		/// through the properties above.
		/// </summary>
		private string _bez = string.Empty;
		private string _branchenid = string.Empty;
		private string _datei = string.Empty;
		private string _dateibez = string.Empty;
		private string _dateisize = string.Empty;
		private string _dateiextension = string.Empty;

		#endregion Nicht im JSON enthalten
	}
}

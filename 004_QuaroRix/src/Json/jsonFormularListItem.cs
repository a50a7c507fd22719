/*
 * Serializable item for a titled entry with a url, attachment details, an external link and a
 * numbered typo entry. formulare holds further items of this same type, so the data can nest to
 * any depth, and typos holds jsonTypoListItem objects. Every setter passes its value to the
 * inherited SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
	[DataContract]
	public class jsonFormularListItem : jsonDataItem
	{
		/// <summary>
		/// Both lists start null. An item with no children therefore has formulare null rather than
		/// empty, and code that walks the nesting must check each level for null.
		/// </summary>
		private List<jsonFormularListItem> _formulare;
		private List<jsonTypoListItem> _typos;


		#region Direkt im JSON enthaltene Properties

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
		public string url
		{
			get
			{
				return _url;
			}

			set
			{
				SetProperty(ref _url, value, null);
			}
		}

		/// <summary>
		/// formulare refers back to this same type: each child may carry its own formulare. Walking
		/// the whole structure therefore needs recursion or an explicit stack, with a null check at
		/// every level.
		/// </summary>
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

		/// <summary>
		/// typoonr starts at int.MinValue, which is what an item reads when it was never set; 0 is
		/// an ordinary assigned value, not the unset marker.
		/// </summary>
		[DataMember()]
		public int typoonr
		{
			get
			{
				return _typoonr;
			}

			set
			{
				SetProperty(ref _typoonr, value, null);
			}
		}

		[DataMember()]
		public string typobez
		{
			get
			{
				return _typobez;
			}

			set
			{
				SetProperty(ref _typobez, value, null);
			}
		}

		[DataMember()]
		public string externallink
		{
			get
			{
				return _externallink;
			}

			set
			{
				SetProperty(ref _externallink, value, null);
			}
		}

		[DataMember()]
		public List<jsonTypoListItem> typos
		{
			get
			{
				return _typos;
			}

			set
			{
				SetProperty(ref _typos, value, null);
			}
		}

		#endregion Direkt im JSON enthaltene Properties

		#region Nicht im JSON enthaltene Properties

		/// <summary>
		/// These backing fields are not data members themselves. Strings start empty and typoonr
		/// starts at int.MinValue.
		/// </summary>
		private string _bez = string.Empty;
		private string _url = string.Empty;
		private string _datei = string.Empty;
		private string _dateibez = string.Empty;
		private string _dateisize = string.Empty;
		private string _dateiextension = string.Empty;
		private int _typoonr = int.MinValue;
		private string _typobez = string.Empty;
		private string _externallink = string.Empty;

		#endregion Nicht im JSON enthaltene Properties
	}
}

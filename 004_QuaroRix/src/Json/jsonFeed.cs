/*
 * Describes one serialized feed entry: numeric settings such as inst, lng, gid, tid and the image
 * size, text and image strings, start, end and sort timestamps, a pin flag, and a list of
 * jsonFeedFilter objects under F. Every setter passes its value to the inherited SetProperty. The
 * setters of kid and kmnid first drop the values 0 and int.MinValue, leaving the previous value in
 * place, and rewrite -7251 to -7250. kid starts at 0 and kmnid at int.MinValue, so the two guarded
 * ids read differently when never set.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace QuaroRix.Json
{

	[DataContract]
	public class jsonFeed : jsonDataItem
	{
		/// <summary>
		/// These fields have no initializers and take type defaults: the ints are 0, the flags
		/// false, and nt and the filter list null.
		/// </summary>
		private int _inst;
		private int _lng;
		private int _gid;
		private int _kid;
		private bool _adates;
		private int _tid;
		private int _imgw;
		private int _imgh;
		private string _nt;
		private bool _pin;
		private List<jsonFeedFilter> _filter;

		[DataMember()]
		public int inst
		{
			get
			{
				return _inst;
			}

			set
			{
				SetProperty(ref _inst, value, null);
			}
		}

		[DataMember()]
		public int lng
		{
			get
			{
				return _lng;
			}

			set
			{
				SetProperty(ref _lng, value, null);
			}
		}

		[DataMember()]
		public int gid
		{
			get
			{
				return _gid;
			}

			set
			{
				SetProperty(ref _gid, value, null);
			}
		}

		[DataMember()]
		public int kid
		{
			get
			{
				return _kid;
			}

			set
			{
				// Both 0 and int.MinValue are ignored rather than stored. Once kid holds 5,
				// assigning 0 leaves it at 5, so kid can never be reset to either value through
				// this setter.
				if (value != int.MinValue & value != 0)
				{
					if (value == -7251) // Ist in der Datenbank nicht möglich, also korrigiere ich das hier.
					{
						// Example: assigning -7251 stores -7250, so reading kid afterwards gives
						// -7250 rather than the value that was assigned.
						SetProperty(ref _kid, -7250, null);
					}
					else
					{
						SetProperty(ref _kid, value, null);
					}
				}
			}
		}

		[DataMember()]
		public string ot
		{
			get
			{
				return _ot;
			}

			set
			{
				SetProperty(ref _ot, value, null);
			}
		}

		[DataMember()]
		public string uid
		{
			get
			{
				return _uid;
			}

			set
			{
				SetProperty(ref _uid, value, null);
			}
		}

		[DataMember()]
		public string eid
		{
			get
			{
				return _eid;
			}

			set
			{
				SetProperty(ref _eid, value, null);
			}
		}

		[DataMember()]
		public string eot
		{
			get
			{
				return _eot;
			}

			set
			{
				SetProperty(ref _eot, value, null);
			}
		}

		[DataMember()]
		public string name
		{
			get
			{
				return _name;
			}

			set
			{
				SetProperty(ref _name, value, null);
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

		[DataMember()]
		public string img
		{
			get
			{
				return _img;
			}

			set
			{
				SetProperty(ref _img, value, null);
			}
		}

		[DataMember()]
		public string imgcr
		{
			get
			{
				return _imgcr;
			}

			set
			{
				SetProperty(ref _imgcr, value, null);
			}
		}

		[DataMember()]
		public string imgalt
		{
			get
			{
				return _imgalt;
			}

			set
			{
				SetProperty(ref _imgalt, value, null);
			}
		}

		[DataMember()]
		public string el
		{
			get
			{
				return _el;
			}

			set
			{
				SetProperty(ref _el, value, null);
			}
		}

		/// <summary>
		/// start, end and sort all read DateTime.MinValue when never assigned.
		/// </summary>
		[DataMember()]
		public DateTime start
		{
			get
			{
				return _start;
			}

			set
			{
				SetProperty(ref _start, value, null);
			}
		}

		[DataMember()]
		public DateTime end
		{
			get
			{
				return _end;
			}

			set
			{
				SetProperty(ref _end, value, null);
			}
		}

		[DataMember()]
		public bool adates
		{
			get
			{
				return _adates;
			}

			set
			{
				SetProperty(ref _adates, value, null);
			}
		}

		[DataMember()]
		public DateTime sort
		{
			get
			{
				return _sort;
			}

			set
			{
				SetProperty(ref _sort, value, null);
			}
		}

		[DataMember()]
		public string p
		{
			get
			{
				return _p;
			}

			set
			{
				SetProperty(ref _p, value, null);
			}
		}

		[DataMember()]
		public string pimg
		{
			get
			{
				return _pimg;
			}

			set
			{
				SetProperty(ref _pimg, value, null);
			}
		}

		[DataMember()]
		public string pcr
		{
			get
			{
				return _pcr;
			}

			set
			{
				SetProperty(ref _pcr, value, null);
			}
		}

		[DataMember()]
		public string palt
		{
			get
			{
				return _palt;
			}

			set
			{
				SetProperty(ref _palt, value, null);
			}
		}

		[DataMember()]
		public int tid
		{
			get
			{
				return _tid;
			}

			set
			{
				SetProperty(ref _tid, value, null);
			}
		}

		[DataMember()]
		public string tot
		{
			get
			{
				return _tot;
			}

			set
			{
				SetProperty(ref _tot, value, null);
			}
		}

		[DataMember()]
		public string t
		{
			get
			{
				return _t;
			}

			set
			{
				SetProperty(ref _t, value, null);
			}
		}

		[DataMember()]
		public int imgw
		{
			get
			{
				return _imgw;
			}

			set
			{
				SetProperty(ref _imgw, value, null);
			}
		}

		[DataMember()]
		public int imgh
		{
			get
			{
				return _imgh;
			}

			set
			{
				SetProperty(ref _imgh, value, null);
			}
		}

		[DataMember()]
		public string nt
		{
			get
			{
				return _nt;
			}

			set
			{
				SetProperty(ref _nt, value, null);
			}
		}

		/// <summary>
		/// kmnid uses the same guard and rewrite as kid, but its field starts at int.MinValue
		/// rather than 0. A never-assigned kmnid therefore reads int.MinValue, and the guard means
		/// it can never be set back to that value once changed.
		/// </summary>
		[DataMember()]
		public int kmnid
		{
			get
			{
				return _kmnid;
			}

			set
			{
				if (value != int.MinValue & value != 0)
				{
					if (value == -7251) // Ist in der Datenbank nicht möglich, also korrigiere ich das hier.
					{
						SetProperty(ref _kmnid, -7250, null);
					}
					else
					{
						SetProperty(ref _kmnid, value, null);
					}
				}
			}
		}

		[DataMember()]
		public string nimg
		{
			get
			{
				return _nimg;
			}

			set
			{
				SetProperty(ref _nimg, value, null);
			}
		}

		[DataMember()]
		public string nurl
		{
			get
			{
				return _nurl;
			}

			set
			{
				SetProperty(ref _nurl, value, null);
			}
		}

		/// <summary>
		/// Serialized under the key F. It reads null until assigned, since _filter has no
		/// initializer.
		/// </summary>
		[DataMember()]
		public List<jsonFeedFilter> F
		{
			get
			{
				return _filter;
			}

			set
			{
				SetProperty(ref _filter, value, null);
			}
		}

		[DataMember()]
		public bool pin
		{
			get
			{
				return _pin;
			}

			set
			{
				SetProperty(ref _pin, value, null);
			}
		}

		/// <summary>
		/// Strings start empty rather than null, so their getters return string.Empty when never
		/// set.
		/// </summary>
		private string _ot = string.Empty;
		private string _uid = string.Empty;
		private string _eid = string.Empty;
		private string _eot = string.Empty;
		private string _name = string.Empty;
		private string _text = string.Empty;
		private string _img = string.Empty;
		private string _imgcr = string.Empty;
		private string _imgalt = string.Empty;
		private string _el = string.Empty;
		private DateTime _start = DateTime.MinValue;
		private DateTime _end = DateTime.MinValue;
		private DateTime _sort = DateTime.MinValue;
		private string _p = string.Empty;
		private string _pimg = string.Empty;
		private string _pcr = string.Empty;
		private string _palt = string.Empty;
		private string _tot = string.Empty;
		private string _t = string.Empty;
		private int _kmnid = int.MinValue;
		private string _nimg = string.Empty;
		private string _nurl = string.Empty;
	}





}

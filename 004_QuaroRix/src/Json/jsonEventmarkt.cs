/*
 * Holds one event record for data-contract serialization: title, dates, venue and organizer
 * contact strings, type and interest lists, attachment details and booking links. Every stored
 * property's setter hands its value to the inherited SetProperty. Every such getter returns its
 * backing field unchanged, except logo, which turns an empty string into null. Three read-only
 * members derive values from serialized ones: longitude and latitude parse lng and lat through
 * doubleFromString, and dtBeginnDate converts beginndate to local time. These three lack
 * [DataMember], so they are left out of the serialized form. getOrtFilter overrides an inherited
 * hook and caches the trimmed adrort on its first call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json;

/// <summary>
/// [DataMember] without a Name makes each property's own name its serialized key, so renaming any
/// property here changes the serialized form even when the backing field stays the same.
/// SetProperty, doubleFromString and the getOrtFilter hook are not declared here and come from
/// jsonDataItem or its ancestors.
/// </summary>
[DataContract]
public class jsonEventmarkt : jsonDataItem
{
	/// <summary>
	/// These fields have no initializers and take type defaults: the flags are false, vagnr is 0
	/// and anmeldenbis is DateTime.MinValue. planungsstatus, the datei fields, firantenText,
	/// interessen and typids are null. The string fields declared further down start as
	/// string.Empty instead.
	/// </summary>
	private bool _groupdate;
	private bool _ganztaegigAnzeigen;
	private bool _showTime;
	private int _vagnr;
	private string _planungsstatus;
	private string _datei;
	private string _dateisize;
	private string _dateibez;
	private DateTime _anmeldenbis;
	private bool _intern;
	private bool _redirect;
	private bool _hasFiranten;
	private string _firantenText;
	private List<int> _interessen;
	private List<jsonTyp> _typids;

	/// <summary>
	/// bez shares _bez with the obsolete name property below, so assigning either one changes what
	/// both return.
	/// </summary>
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

	// Alias for bez
	[Obsolete()]
	[DataMember()]
	public string name
	{
		// name is still a data member, so serialized output carries the title twice, under bez and
		// under name. When reading, whichever of the two the serializer assigns last decides _bez.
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
	/// This getter returns null instead of an empty string. Both the default string.Empty in _logo
	/// and any empty value set later reach callers and the serializer as null.
	/// </summary>
	[DataMember()]
	public string logo
	{
		get
		{
			if (!string.IsNullOrEmpty(_logo))
			{
				return _logo;
			}

			return null;
		}

		set
		{
			SetProperty(ref _logo, value, null);
		}
	}

	[DataMember()]
	public string datum
	{
		get
		{
			return _datum;
		}

		set
		{
			SetProperty(ref _datum, value, null);
		}
	}

	[DataMember()]
	public string time
	{
		get
		{
			return _time;
		}

		set
		{
			SetProperty(ref _time, value, null);
		}
	}

	/// <summary>
	/// beginndate starts at DateTime.MinValue, which dtBeginnDate treats as meaning there is no
	/// begin date.
	/// </summary>
	[DataMember()]
	public DateTime beginndate
	{
		get
		{
			return _beginndate;
		}

		set
		{
			SetProperty(ref _beginndate, value, null);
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
	public string adrstaettebez
	{
		get
		{
			return _adrstaettebez;
		}

		set
		{
			SetProperty(ref _adrstaettebez, value, null);
		}
	}

	[DataMember()]
	public string venue
	{
		get
		{
			return _venue;
		}

		set
		{
			SetProperty(ref _venue, value, null);
		}
	}

	[DataMember()]
	public string venuelink
	{
		get
		{
			return _venuelink;
		}

		set
		{
			SetProperty(ref _venuelink, value, null);
		}
	}

	/// <summary>
	/// Coordinates stay as the strings received. latitude and longitude below parse them again on
	/// every read.
	/// </summary>
	[DataMember()]
	public string lat
	{
		get
		{
			return _lat;
		}

		set
		{
			SetProperty(ref _lat, value, null);
		}
	}

	[DataMember()]
	public string lng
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
	public string adrstrasse
	{
		get
		{
			return _adrstrasse;
		}

		set
		{
			SetProperty(ref _adrstrasse, value, null);
		}
	}

	[DataMember()]
	public string adrhnr
	{
		get
		{
			return _adrhnr;
		}

		set
		{
			SetProperty(ref _adrhnr, value, null);
		}
	}

	[DataMember()]
	public string adrplz
	{
		get
		{
			return _adrplz;
		}

		set
		{
			SetProperty(ref _adrplz, value, null);
		}
	}

	[DataMember()]
	public string adrort
	{
		get
		{
			return _adrort;
		}

		set
		{
			SetProperty(ref _adrort, value, null);
		}
	}

	[DataMember()]
	public string adrtel1
	{
		get
		{
			return _adrtel1;
		}

		set
		{
			SetProperty(ref _adrtel1, value, null);
		}
	}

	[DataMember()]
	public string adrtel2
	{
		get
		{
			return _adrtel2;
		}

		set
		{
			SetProperty(ref _adrtel2, value, null);
		}
	}

	[DataMember()]
	public string adremail
	{
		get
		{
			return _adremail;
		}

		set
		{
			SetProperty(ref _adremail, value, null);
		}
	}

	[DataMember()]
	public string adrlink
	{
		get
		{
			return _adrlink;
		}

		set
		{
			SetProperty(ref _adrlink, value, null);
		}
	}

	[DataMember()]
	public string adrlinkbez
	{
		get
		{
			return _adrlinkbez;
		}

		set
		{
			SetProperty(ref _adrlinkbez, value, null);
		}
	}

	[DataMember()]
	public string konAnrede
	{
		get
		{
			return _konAnrede;
		}

		set
		{
			SetProperty(ref _konAnrede, value, null);
		}
	}

	[DataMember()]
	public string kontitel
	{
		get
		{
			return _kontitel;
		}

		set
		{
			SetProperty(ref _kontitel, value, null);
		}
	}

	[DataMember()]
	public string konhtitel
	{
		get
		{
			return _konhtitel;
		}

		set
		{
			SetProperty(ref _konhtitel, value, null);
		}
	}

	[DataMember()]
	public string konvorname
	{
		get
		{
			return _konvorname;
		}

		set
		{
			SetProperty(ref _konvorname, value, null);
		}
	}

	[DataMember()]
	public string konnachname
	{
		get
		{
			return _konnachname;
		}

		set
		{
			SetProperty(ref _konnachname, value, null);
		}
	}

	[DataMember()]
	public string konveranstalter
	{
		get
		{
			return _konveranstalter;
		}

		set
		{
			SetProperty(ref _konveranstalter, value, null);
		}
	}

	[DataMember()]
	public string konstrasse
	{
		get
		{
			return _konstrasse;
		}

		set
		{
			SetProperty(ref _konstrasse, value, null);
		}
	}

	[DataMember()]
	public string konhnr
	{
		get
		{
			return _konhnr;
		}

		set
		{
			SetProperty(ref _konhnr, value, null);
		}
	}

	[DataMember()]
	public string konplz
	{
		get
		{
			return _konplz;
		}

		set
		{
			SetProperty(ref _konplz, value, null);
		}
	}

	[DataMember()]
	public string konort
	{
		get
		{
			return _konort;
		}

		set
		{
			SetProperty(ref _konort, value, null);
		}
	}

	[DataMember()]
	public string kontel1
	{
		get
		{
			return _kontel1;
		}

		set
		{
			SetProperty(ref _kontel1, value, null);
		}
	}

	[DataMember()]
	public string kontel2
	{
		get
		{
			return _kontel2;
		}

		set
		{
			SetProperty(ref _kontel2, value, null);
		}
	}

	[DataMember()]
	public string konemail
	{
		get
		{
			return _konemail;
		}

		set
		{
			SetProperty(ref _konemail, value, null);
		}
	}

	[DataMember()]
	public string konlink
	{
		get
		{
			return _konlink;
		}

		set
		{
			SetProperty(ref _konlink, value, null);
		}
	}

	[DataMember()]
	public string konlinkbez
	{
		get
		{
			return _konlinkbez;
		}

		set
		{
			SetProperty(ref _konlinkbez, value, null);
		}
	}

	[DataMember()]
	public string konobjlink
	{
		get
		{
			return _konobjlink;
		}

		set
		{
			SetProperty(ref _konobjlink, value, null);
		}
	}

	[DataMember()]
	public string konmitveranstalter
	{
		get
		{
			return _konmitveranstalter;
		}

		set
		{
			SetProperty(ref _konmitveranstalter, value, null);
		}
	}

	[DataMember()]
	public string konmitveranstalterlink
	{
		get
		{
			return _konmitveranstalterlink;
		}

		set
		{
			SetProperty(ref _konmitveranstalterlink, value, null);
		}
	}

	/// <summary>
	/// typs starts as an empty list, so callers can iterate it without a null check unless null is
	/// assigned explicitly.
	/// </summary>
	[DataMember()]
	public List<VeranstaltungTyp> typs
	{
		get
		{
			return _typs;
		}

		set
		{
			SetProperty(ref _typs, value, null);
		}
	}

	/// <summary>
	/// Serialized under the key dates but backed by _daten. Like typs, it starts as an empty list.
	/// </summary>
	[DataMember()]
	public List<VeranstaltungDatum> dates
	{
		get
		{
			return _daten;
		}

		set
		{
			SetProperty(ref _daten, value, null);
		}
	}

	[DataMember()]
	public bool groupdate
	{
		get
		{
			return _groupdate;
		}

		set
		{
			SetProperty(ref _groupdate, value, null);
		}
	}

	[DataMember()]
	public bool ganztaegiganzeigen
	{
		get
		{
			return _ganztaegigAnzeigen;
		}

		set
		{
			SetProperty(ref _ganztaegigAnzeigen, value, null);
		}
	}

	[DataMember()]
	public bool showtime
	{
		get
		{
			return _showTime;
		}

		set
		{
			SetProperty(ref _showTime, value, null);
		}
	}

	[DataMember()]
	public int vagnr
	{
		get
		{
			return _vagnr;
		}

		set
		{
			SetProperty(ref _vagnr, value, null);
		}
	}

	[DataMember()]
	public string planungsstatus
	{
		get
		{
			return _planungsstatus;
		}

		set
		{
			SetProperty(ref _planungsstatus, value, null);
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
	/// longitude is not a data member, so the serializer neither writes nor reads it. It parses lng
	/// on each access, and what it returns for an empty or malformed string is decided by
	/// doubleFromString.
	/// </summary>
	public double longitude
	{
		get
		{
			return doubleFromString(lng);
		}
	}

	/// <summary>
	/// Same derivation as longitude, applied to lat.
	/// </summary>
	public double latitude
	{
		get
		{
			return doubleFromString(lat);
		}
	}

	[DataMember()]
	public string vorhtml
	{
		get
		{
			return _vorhtml;
		}

		set
		{
			SetProperty(ref _vorhtml, value, null);
		}
	}

	/// <summary>
	/// DateTime.MinValue is passed through unconverted so it stays recognisable as "no date".
	/// ToLocalTime treats Utc and Unspecified values as UTC, so in a zone two hours east of UTC a
	/// stored 10:00 reads as 12:00. Converting MinValue there would shift it away from the sentinel
	/// in the same way.
	/// </summary>
	public DateTime dtBeginnDate
	{
		get
		{
			if (beginndate != DateTime.MinValue)
			{
				return beginndate.ToLocalTime();
			}
			else
			{
				return DateTime.MinValue;
			}
		}
	}

	[DataMember()]
	public string mapicon
	{
		get
		{
			return _mapicon;
		}

		set
		{
			SetProperty(ref _mapicon, value, null);
		}
	}

	[DataMember()]
	public string mapicondesc
	{
		get
		{
			return _mapicondesc;
		}

		set
		{
			SetProperty(ref _mapicondesc, value, null);
		}
	}

	[DataMember()]
	public string shopurl
	{
		get
		{
			return _shopurl;
		}

		set
		{
			SetProperty(ref _shopurl, value, null);
		}
	}

	[DataMember()]
	public string anmeldeurl
	{
		get
		{
			return _anmeldeurl;
		}

		set
		{
			SetProperty(ref _anmeldeurl, value, null);
		}
	}

	/// <summary>
	/// Like typids, interessen is null until assigned, unlike typs and dates, which start as empty
	/// lists.
	/// </summary>
	[DataMember()]
	public List<int> interessen
	{
		get
		{
			return _interessen;
		}

		set
		{
			SetProperty(ref _interessen, value, null);
		}
	}

	[DataMember()]
	public List<jsonTyp> typids
	{
		get
		{
			return _typids;
		}

		set
		{
			SetProperty(ref _typids, value, null);
		}
	}

	/// <summary>
	/// anmeldenbis defaults to DateTime.MinValue and, unlike beginndate, has no local-time
	/// companion; it is returned exactly as stored.
	/// </summary>
	[DataMember()]
	public DateTime anmeldenbis
	{
		get
		{
			return _anmeldenbis;
		}

		set
		{
			SetProperty(ref _anmeldenbis, value, null);
		}
	}

	[DataMember()]
	public bool intern
	{
		get
		{
			return _intern;
		}

		set
		{
			SetProperty(ref _intern, value, null);
		}
	}

	[DataMember()]
	public bool redirect
	{
		get
		{
			return _redirect;
		}

		set
		{
			SetProperty(ref _redirect, value, null);
		}
	}

	[DataMember()]
	public bool hasFiranten
	{
		get
		{
			return _hasFiranten;
		}

		set
		{
			SetProperty(ref _hasFiranten, value, null);
		}
	}

	[DataMember()]
	public string firantenText
	{
		get
		{
			return _firantenText;
		}

		set
		{
			SetProperty(ref _firantenText, value, null);
		}
	}

	/// <summary>
	/// The filter value is computed once. The first call stores adrort trimmed, or an empty string
	/// when adrort is null, empty or whitespace. Later calls return that stored value even if
	/// adrort has changed since. Example: adrort "  Bonn " yields "Bonn", and adrort "   " yields
	/// "".
	/// </summary>
	protected override string getOrtFilter()
	{
		// Null marks the cache as not yet filled. Storing "" for a blank address keeps that case
		// from being recomputed on every call.
		if (_ortfilter == null)
		{
			_ortfilter = !string.IsNullOrWhiteSpace(adrort) ? adrort.Trim() : "";
		}

		return _ortfilter;
	}

	/// <summary>
	/// These plain backing fields are not data members themselves, so the serializer reaches them
	/// only through the properties above. Because the strings start empty rather than null, getters
	/// return string.Empty for fields never set, with logo as the exception.
	/// </summary>
	private string _bez = string.Empty;
	private string _logo = string.Empty;
	private string _datum = string.Empty;
	private string _time = string.Empty;
	private DateTime _beginndate = DateTime.MinValue;
	private string _text = string.Empty;
	private string _adrstaettebez = string.Empty;
	private string _venue = string.Empty;
	private string _venuelink = string.Empty;
	private string _lat = string.Empty;
	private string _lng = string.Empty;
	private string _adrstrasse = string.Empty;
	private string _adrhnr = string.Empty;
	private string _adrplz = string.Empty;
	private string _adrort = string.Empty;
	private string _adrtel1 = string.Empty;
	private string _adrtel2 = string.Empty;
	private string _adremail = string.Empty;
	private string _adrlink = string.Empty;
	private string _adrlinkbez = string.Empty;
	private string _konAnrede = string.Empty;
	private string _kontitel = string.Empty;
	private string _konhtitel = string.Empty;
	private string _konvorname = string.Empty;
	private string _konnachname = string.Empty;
	private string _konveranstalter = string.Empty;
	private string _konstrasse = string.Empty;
	private string _konhnr = string.Empty;
	private string _konplz = string.Empty;
	private string _konort = string.Empty;
	private string _kontel1 = string.Empty;
	private string _kontel2 = string.Empty;
	private string _konemail = string.Empty;
	private string _konlink = string.Empty;
	private string _konlinkbez = string.Empty;
	private string _konobjlink = string.Empty;
	private string _konmitveranstalter = string.Empty;
	private string _konmitveranstalterlink = string.Empty;
	/// <summary>
	/// Both lists are created here, which is why typs and dates never read null unless null is
	/// assigned.
	/// </summary>
	private List<VeranstaltungTyp> _typs = new();
	private List<VeranstaltungDatum> _daten = new();
	private string _dateiextension = string.Empty;
	private string _vorhtml = string.Empty;
	private string _mapicon = string.Empty;
	private string _mapicondesc = string.Empty;
	private string _shopurl = string.Empty;
	private string _anmeldeurl = string.Empty;
	/// <summary>
	/// Left without an initializer because getOrtFilter relies on null to mean its cached value has
	/// not been computed yet.
	/// </summary>
	private string _ortfilter;
}

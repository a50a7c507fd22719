/*
 * Holds one municipality's app configuration, plus two reduced variants for its Bonus and Talberex
 * worlds, as sqlite-net row types built on itemBase. Each class fills its properties in
 * loadJsonData from a Json.jsonGmdKonfig or its nested Bonuswelt type. For any other source it
 * returns false and changes nothing. Stored properties write through itemBase.SetProperty. Values
 * computed on read, such as StartseitenBilderList and the Get...Color properties, are marked
 * SQLite.Ignore so they get no column. The main loader also reads a per-gnr user setting through
 * the aliased SqlDatabase, checks App.KioskGnr, and writes the copilot name into static fields of
 * QuaroRix.Data.Tools.
 */
using s = QuaroRix.Data.SqlDatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql;

#region gemeindeKonfig
/// <summary>
/// Full configuration of one municipality: header, colours, start-page images and a set of feature
/// flags. The world flags (HasBonusWelt and the rest) are reset to false on every load and then
/// raised only from the first worlds entry.
/// </summary>
public class gemeindeKonfig : itemBase
{
	private string _HeaderTitle;
	private string _MobileName;
	private string _Domain;
	private string _Gmdnum;
	private int _MobilePiwikId;
	private int _Blnr;
	private string _Lkz;
	private string _StartImage;
	/// <summary>
	/// Backs BackgroundColor.
	/// </summary>
	private string _BackgroundColor1;
	/// <summary>
	/// Despite its name, this field backs BorderColor, not a second background colour.
	/// </summary>
	private string _BackgroundColor2;
	private string _TextColor1;
	private string _MenuTextColor;
	private string _TextColor2;
	private string _HeaderIcon;
	private bool _hasBuergermeldung;
	private bool _anfrageAdresseRequired;
	private bool _hasWikitude;
	private bool _HasBaseMap;
	private bool _HasRole;
	private bool _IsShell;
	private DateTime _LastModifyDate;
	private bool _HasStrassenPush;
	private int _NrOfHighlightEntries;
	private int _StartseitenInterval;
	/// <summary>
	/// Start-page image names joined with '#'. loadJsonData builds this string and
	/// StartseitenBilderList splits it again.
	/// </summary>
	private string _StartseitenBilder;
	private string _LightTextColor;
	private string _DarkTextColor;
	private bool _DisableTeltevia;
	private bool _HasLogin;
	private bool _EnableHandicappedScreenStartup;
	private string _HandicappedBgFoto;
	private string _PreviewHeader;
	private string _AmtsBezOffiziell;
	private bool _HasBonusWelt;
	private bool _HasTalberexWelt;
	private bool _HasGemeindekarte;
	private bool _HasGemCard;
	private bool _HasTelsarix;
	private bool _HasMeineSeite;
	private bool _HasJalravo;
	private bool _NewFundamt;
	private bool _HasCopilot;
	private bool _HasCopilotChat;
	private bool _HasCopilotExplanation;
	private bool _OverrideHasCopilot;
	private string _CopilotIcon;
	private string _CopilotFoto;
	private string _CopilotExplanationCheckUrl;
	private double _CopilotMaxFileSize;
	private bool _HasHandyParken;
	private bool _HasMeinAmt;
	private bool _HasVereinsmanager;
	private bool _HideNewsadooInAlleFeed;
	private string _NewsadooFoto;
	private string _NewsadooUrl;
	private int _NewsadooTopicId;
	/// <summary>
	/// Overwritten on every read of StartseitenBilderList, so it always matches the current
	/// StartseitenBilder.
	/// </summary>
	private List<fotoinfoItem> _StartseitenBilderList;
	private string _WetterIcon;
	private string _WetterTemp;
	private string _ImgAlt;
	private bool _HasTelsarixIUser;

	/// <summary>
	/// sqlite-net uses MaxLength for the column definition; loadJsonData copies headertitle without
	/// shortening it.
	/// </summary>
	[SQLite.MaxLength(56)]
	public string HeaderTitle
	{
		get { return _HeaderTitle; }
		set { SetProperty(ref _HeaderTitle, value); }
	}

	public string MobileName
	{
		get { return _MobileName; }
		set { SetProperty(ref _MobileName, value); }
	}

	/// <summary>
	/// Starts true, so a new instance reports an app until loadJsonData copies hasApp.
	/// </summary>
	private bool _HasApp = true;
	public bool HasApp
	{
		get { return _HasApp; }
		set { SetProperty(ref _HasApp, value); }
	}

	public string Domain
	{
		get { return _Domain; }
		set { SetProperty(ref _Domain, value); }
	}

	public string Gmdnum
	{
		get { return _Gmdnum; }
		set { SetProperty(ref _Gmdnum, value); }
	}

	public int MobilePiwikId
	{
		get { return _MobilePiwikId; }
		set { SetProperty(ref _MobilePiwikId, value); }
	}

	public int Blnr
	{
		get { return _Blnr; }
		set { SetProperty(ref _Blnr, value); }
	}

	public string Lkz
	{
		get { return _Lkz; }
		set { SetProperty(ref _Lkz, value); }
	}

	[SQLite.MaxLength(1024)]
	public string StartImage
	{
		get { return _StartImage; }
		set { SetProperty(ref _StartImage, value); }
	}

	/// <summary>
	/// Holds the string from getColorStringNormalized; GetBackgroundColor turns it into a MAUI
	/// colour with a Gray fallback.
	/// </summary>
	public string BackgroundColor
	{
		get { return _BackgroundColor1; }
		set { SetProperty(ref _BackgroundColor1, value); }
	}

	/// <summary>
	/// Reads and writes _BackgroundColor2; GetBorderColor converts it the same way
	/// GetBackgroundColor converts BackgroundColor.
	/// </summary>
	public string BorderColor
	{
		get { return _BackgroundColor2; }
		set { SetProperty(ref _BackgroundColor2, value); }
	}

	public string TextColor1
	{
		get { return _TextColor1; }
		set { SetProperty(ref _TextColor1, value); }
	}

	public string MenuTextColor
	{
		get { return _MenuTextColor; }
		set { SetProperty(ref _MenuTextColor, value); }
	}

	public string TextColor2
	{
		get { return _TextColor2; }
		set { SetProperty(ref _TextColor2, value); }
	}

	public string HeaderIcon
	{
		get { return _HeaderIcon; }
		set
		{
			SetProperty(ref _HeaderIcon, value);
			// HasWappen is computed from HeaderIcon and has no setter that could announce a
			// change, so it is announced here.
			OnPropertyChanged("HasWappen");
		}
	}

	public bool HatBuergermeldung
	{
		get { return _hasBuergermeldung; }
		set { SetProperty(ref _hasBuergermeldung, value); }
	}

	public bool AnfrageAdresseRequired
	{
		get { return _anfrageAdresseRequired; }
		set { SetProperty(ref _anfrageAdresseRequired, value); }
	}

	public bool HasWikitude
	{
		get { return _hasWikitude; }
		set { SetProperty(ref _hasWikitude, value); }
	}

	public bool HasBaseMap
	{
		get { return _HasBaseMap; }
		set { SetProperty(ref _HasBaseMap, value); }
	}

	public bool HasRole
	{
		get { return _HasRole; }
		set { SetProperty(ref _HasRole, value); }
	}

	public bool IsShell
	{
		get { return _IsShell; }
		set { SetProperty(ref _IsShell, value); }
	}

	public DateTime LastModifyDate
	{
		get { return _LastModifyDate; }
		set { SetProperty(ref _LastModifyDate, value); }
	}

	public bool HasStrassenPush
	{
		get { return _HasStrassenPush; }
		set { SetProperty(ref _HasStrassenPush, value); }
	}

	public int NrOfHighlightEntries
	{
		get { return _NrOfHighlightEntries; }
		set { SetProperty(ref _NrOfHighlightEntries, value); }
	}

	public int StartseitenInterval
	{
		get { return _StartseitenInterval; }
		set { SetProperty(ref _StartseitenInterval, value); }
	}

	public string StartseitenBilder
	{
		get { return _StartseitenBilder; }
		set { SetProperty(ref _StartseitenBilder, value); }
	}

	public string LightTextColor
	{
		get { return _LightTextColor; }
		set { SetProperty(ref _LightTextColor, value); }
	}

	public string DarkTextColor
	{
		get { return _DarkTextColor; }
		set { SetProperty(ref _DarkTextColor, value); }
	}

	public bool DisableTeltevia
	{
		get { return _DisableTeltevia; }
		set { SetProperty(ref _DisableTeltevia, value); }
	}

	public bool HasLogin
	{
		get { return _HasLogin; }
		set { SetProperty(ref _HasLogin, value); }
	}

	/// <summary>
	/// Holds a reduce factor between 30 and 99, or int.MinValue when loadJsonData got a value
	/// outside that range.
	/// </summary>
	public int ReduceSize
	{
		get { return _ReduceSize; }
		set { SetProperty(ref _ReduceSize, value); }
	}

	public bool EnableHandicappedScreenStartup
	{
		get { return _EnableHandicappedScreenStartup; }
		set { SetProperty(ref _EnableHandicappedScreenStartup, value); }
	}

	public string HandicappedBgFoto
	{
		get { return _HandicappedBgFoto; }
		set { SetProperty(ref _HandicappedBgFoto, value); }
	}

	[SQLite.MaxLength(50)]
	public string PreviewHeader
	{
		get { return _PreviewHeader; }
		set { SetProperty(ref _PreviewHeader, value); }
	}

	public string AmtsBezOffiziell
	{
		get { return _AmtsBezOffiziell; }
		set { SetProperty(ref _AmtsBezOffiziell, value); }
	}

	public bool HasBonusWelt
	{
		get { return _HasBonusWelt; }
		set { SetProperty(ref _HasBonusWelt, value); }
	}

	public bool HasTalberexWelt
	{
		get { return _HasTalberexWelt; }
		set { SetProperty(ref _HasTalberexWelt, value); }
	}

	public bool HasGemeindekarte
	{
		get { return _HasGemeindekarte; }
		set { SetProperty(ref _HasGemeindekarte, value); }
	}

	public bool HasGemCard
	{
		get { return _HasGemCard; }
		set { SetProperty(ref _HasGemCard, value); }
	}

	public bool HasTelsarix
	{
		get { return _HasTelsarix; }
		set { SetProperty(ref _HasTelsarix, value); }
	}

	public bool HasMeineSeite
	{
		get { return _HasMeineSeite; }
		set { SetProperty(ref _HasMeineSeite, value); }
	}

	public bool HasJalravo
	{
		get { return _HasJalravo; }
		set { SetProperty(ref _HasJalravo, value); }
	}

	public bool NewFundamt
	{
		get { return _NewFundamt; }
		set { SetProperty(ref _NewFundamt, value); }
	}

	public bool HasCopilot
	{
		get { return _HasCopilot; }
		set { SetProperty(ref _HasCopilot, value); }
	}

	public bool HasCopilotChat
	{
		get { return _HasCopilotChat; }
		set { SetProperty(ref _HasCopilotChat, value); }
	}

	public bool HasCopilotExplanation
	{
		get { return _HasCopilotExplanation; }
		set { SetProperty(ref _HasCopilotExplanation, value); }
	}

	public bool OverrideHasCopilot
	{
		get { return _OverrideHasCopilot; }
		set { SetProperty(ref _OverrideHasCopilot, value); }
	}

	public string CopilotIcon
	{
		get { return _CopilotIcon; }
		set { SetProperty(ref _CopilotIcon, value); }
	}

	public string CopilotFoto
	{
		get { return _CopilotFoto; }
		set { SetProperty(ref _CopilotFoto, value); }
	}

	public string CopilotExplanationCheckUrl
	{
		get { return _CopilotExplanationCheckUrl; }
		set { SetProperty(ref _CopilotExplanationCheckUrl, value); }
	}

	/// <summary>The largest document in KB that is offered to the copilot.</summary>
	public double CopilotMaxFileSize
	{
		get { return _CopilotMaxFileSize; }
		set { SetProperty(ref _CopilotMaxFileSize, value); }
	}

	public bool HasHandyParken
	{
		get { return _HasHandyParken; }
		set { SetProperty(ref _HasHandyParken, value); }
	}

	public bool HasMeinAmt
	{
		get { return _HasMeinAmt; }
		set { SetProperty(ref _HasMeinAmt, value); }
	}

	public bool HasVereinsmanager
	{
		get { return _HasVereinsmanager; }
		set { SetProperty(ref _HasVereinsmanager, value); }
	}

	public bool HideNewsadooInAlleFeed
	{
		get { return _HideNewsadooInAlleFeed; }
		set { SetProperty(ref _HideNewsadooInAlleFeed, value); }
	}

	public string NewsadooFoto
	{
		get { return _NewsadooFoto; }
		set { SetProperty(ref _NewsadooFoto, value); }
	}

	public string NewsadooUrl
	{
		get { return _NewsadooUrl; }
		set { SetProperty(ref _NewsadooUrl, value); }
	}

	public int NewsadooTopicId
	{
		get { return _NewsadooTopicId; }
		set { SetProperty(ref _NewsadooTopicId, value); }
	}

	/// <summary>
	/// Not stored and not set by loadJsonData.
	/// </summary>
	[SQLite.Ignore]
	public string Name { get; set; }

	[SQLite.Ignore]
	public List<fotoinfoItem> StartseitenBilderList
	{
		get
		{
			// The list is rebuilt on every read, so "a.jpg#b.jpg" gives two items with foto
			// "a.jpg" and "b.jpg", and null or empty gives an empty list, never null. Each read
			// returns a new list, so changes made to a returned list are not kept.
			if (StartseitenBilder != null && !string.IsNullOrEmpty(StartseitenBilder))
			{
				_StartseitenBilderList = [];
				var bilder = StartseitenBilder.Split('#');
				foreach (var fb in bilder)
					_StartseitenBilderList.Add(new fotoinfoItem { foto = fb });
			}
			else
				_StartseitenBilderList = [];
			return _StartseitenBilderList;
		}
	}

	/// <summary>
	/// int.MinValue marks the absence of a valid reduce factor. It is negative, so the ReduceSize
	/// &gt; 0 test in loadJsonData turns EnableHandicappedScreenStartup off.
	/// </summary>
	private int _ReduceSize = int.MinValue;

	/// <summary>
	/// True for any non-null HeaderIcon. loadJsonData stores null for an empty headericon, so that
	/// case gives false.
	/// </summary>
	public bool HasWappen { get => HeaderIcon != null; }

	[SQLite.Ignore]
	public string WetterIcon { get => _WetterIcon; set => SetProperty(ref _WetterIcon, value); }
	[SQLite.Ignore]
	public string WetterTemp { get => _WetterTemp; set => SetProperty(ref _WetterTemp, value); }
	/// <summary>
	/// Depends only on WetterTemp; a WetterIcon without a temperature still gives false.
	/// </summary>
	public bool HasWetter { get => !string.IsNullOrEmpty(WetterTemp); }

	[SQLite.Ignore]
	public string ImgAlt { get => _ImgAlt; set => SetProperty(ref _ImgAlt, value); }

	[SQLite.Ignore]
	public bool HasTelsarixIUser { get => _HasTelsarixIUser; set => SetProperty(ref _HasTelsarixIUser, value); }

	/// <summary>
	/// itemBase gets HeaderTitle as the title; subtitle and image are always null for this type.
	/// </summary>
	protected override string getTitle()
	{
		return HeaderTitle;
	}//getTitle	

	protected override string getSubTitle()
	{
		return null;
	}//getSubTitle

	protected override string getImage()
	{
		return null;
	}//getImage

	[SQLite.Ignore]
	public Microsoft.Maui.Graphics.Color GetBackgroundColor
	{
		get
		{
			// When getColor yields Transparent, Gray is returned instead, so the background never
			// shows through.
			var clr = getColor(this.BackgroundColor);
			if (clr == Microsoft.Maui.Graphics.Colors.Transparent)
				return Microsoft.Maui.Graphics.Colors.Gray;
			else
				return clr;
		}
	}//GetBackgroundColor

	[SQLite.Ignore]
	public Microsoft.Maui.Graphics.Color GetBorderColor
	{
		get
		{
			// Same Transparent-to-Gray fallback as GetBackgroundColor, applied to BorderColor.
			var clr = getColor(this.BorderColor);
			if (clr == Microsoft.Maui.Graphics.Colors.Transparent)
				return Microsoft.Maui.Graphics.Colors.Gray;
			else
				return clr;
		}
	}//GetBorderColor

	/// <summary>
	/// Copies a jsonGmdKonfig into this instance and applies ranges and defaults, then returns
	/// true. Any other source type returns false with every property left as it was. jsonIsList is
	/// not read.
	/// </summary>
	protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
	{
		if (source is Json.jsonGmdKonfig)
		{
			var _source = source as Json.jsonGmdKonfig;

			this.HeaderTitle = _source.headertitle;
			this.Domain = _source.domain;
			this.Gmdnum = _source.gmdnum;
			this.Lkz = _source.lkz;
			this.Blnr = _source.blnr;
			this.MobileName = _source.mobilename;
			// All seven colour strings pass through getColorStringNormalized before storing, so
			// the Get...Color properties see one format.
			this.BackgroundColor = getColorStringNormalized(_source.bgcolor);
			this.BorderColor = getColorStringNormalized(_source.borderColor);
			this.TextColor1 = getColorStringNormalized(_source.textcolor1);
			this.TextColor2 = getColorStringNormalized(_source.textcolor2);
			this.MenuTextColor = getColorStringNormalized(_source.menuTextColor);
			this.LightTextColor = getColorStringNormalized(_source.lightTextColor);
			this.DarkTextColor = getColorStringNormalized(_source.darkTextColor);
			this.StartImage = _source.imgStart;
			this.HatBuergermeldung = _source.hasBuergermeldungen;
			this.AnfrageAdresseRequired = _source.anfrageAdresseRequired;
			this.HasWikitude = _source.hasWikitude;
			this.Latitude = _source.latitude;
			this.Longitude = _source.longitude;
			this.HasApp = _source.hasApp;

			this.HasLogin = _source.hasLogin;
			this.HasMeineSeite = _source.hasmeineseite;
			this.NewFundamt = _source.newFundamt;

			// Only factors from 30 through 99 are kept. For example, 50 stays 50, while 29, 100
			// and 120 all become int.MinValue.
			this.ReduceSize = _source.reduzeSizeFaktor < 100 && _source.reduzeSizeFaktor >= 30 ? _source.reduzeSizeFaktor : int.MinValue;
			// Reads the ReduceSize set on the line above, so the two lines must keep this order.
			// With factor 50 and the JSON flag true this becomes true; with factor 120 it is false
			// whatever the JSON says.
			this.EnableHandicappedScreenStartup = this.ReduceSize > 0 && _source.enableHandicappedScreenStartup;
			this.HandicappedBgFoto = _source.handicappedBgFoto;
			this.LastModifyDate = _source.lastModifyDate;

			this.HasBaseMap = _source.hasbasemap;
			this.HasRole = _source.hasRole;
			this.IsShell = _source.isShell;
			this.MobilePiwikId = _source.mobilepiwikid;
			// int.MinValue from the JSON means no value and becomes 25. Any other number,
			// including 0 or a negative one, is kept as sent.
			this.NrOfHighlightEntries = _source.nrofhighlightentries != int.MinValue ? _source.nrofhighlightentries : 25;
			// A negative interval such as -1 becomes 5; 0 is kept as 0.
			this.StartseitenInterval = _source.startseitenInterval >= 0 ? _source.startseitenInterval : 5;
			// When startseitenBilder is null, the stored StartseitenBilder from before is kept;
			// otherwise it is rebuilt from scratch. Entries with a null or empty foto are skipped,
			// so "a.jpg", "", "b.jpg" builds "a.jpg#b.jpg#", which is trimmed below to
			// "a.jpg#b.jpg".
			if (_source.startseitenBilder != null)
			{
				// Reset first because += appends to the current value. Appending to null starts
				// from an empty string in C#.
				this.StartseitenBilder = null;
				foreach (var bi in _source.startseitenBilder)
					if (!string.IsNullOrEmpty(bi.foto))
						this.StartseitenBilder += bi.foto + "#";
				// This runs only if at least one name was appended. With no names,
				// StartseitenBilder stays null.
				if (!string.IsNullOrEmpty(this.StartseitenBilder))
					this.StartseitenBilder = this.StartseitenBilder.TrimEnd('#');
			}//if

			// A value not starting with "http" is treated as relative, and Domain is put directly
			// in front with no separator added. For example, Domain "host/" and "w.png" give
			// "host/w.png". A value starting with "http" is used unchanged.
			if (!string.IsNullOrEmpty(_source.headericon))
				this.HeaderIcon = (!_source.headericon.StartsWith("http") ? this.Domain : "") + _source.headericon;
			else
				this.HeaderIcon = null;

			this.HasStrassenPush = _source.hasStrassenPush;

			// Read per gnr with false as default. When set, it turns on all three copilot flags
			// below even if the JSON sends hasCopilot false.
			this.OverrideHasCopilot = s.getSetting(_source.gnr, userSetting.SettingType.EnableCopilotTest, false);
			this.HasCopilot = _source.hasCopilot || this.OverrideHasCopilot;
			this.HasCopilotChat = _source.hasCopilot || this.OverrideHasCopilot;
			this.HasCopilotExplanation = _source.hasCopilot || this.OverrideHasCopilot;
			this.CopilotFoto = _source.copilotFoto;
			this.CopilotIcon = _source.copilotIcon;
			this.CopilotExplanationCheckUrl = _source.copilotExplanationCheckUrl;
			this.CopilotMaxFileSize = _source.copilotMaxFileSize;

			// Both flags are false whenever App.KioskGnr is not 0. Outside kiosk mode, HandyParken
			// is on for hasHandyParken or for gnr 3070.
			this.HasHandyParken = (_source.hasHandyParken || _source.gnr == 3070) && App.KioskGnr == 0;
			this.HasMeinAmt = _source.hasMeinAmt && App.KioskGnr == 0;
			this.HasVereinsmanager = _source.hasVereinsmanager;
			this.DisableTeltevia = _source.disableTeltevia;
			this.PreviewHeader = _source.previewHeader;
			this.AmtsBezOffiziell = _source.amtsbezoffiziell;
			this.HideNewsadooInAlleFeed = _source.hniaf;
			this.NewsadooFoto = _source.nF;
			this.NewsadooUrl = _source.nU;
			this.NewsadooTopicId = _source.nTId;
			// Reset before the worlds check so that flags from an earlier load do not survive when
			// worlds is null, empty or skipped in kiosk mode.
			this.HasBonusWelt = false;
			this.HasTalberexWelt = false;
			this.HasGemeindekarte = false;
			this.HasGemCard = false;
			this.HasTelsarix = false;
			this.HasTelsarixIUser = false;
			this.HasJalravo = false;

			// Written into the static Tools fields on every load, even when copilotName is null,
			// so the most recently loaded configuration sets the copilot text for the whole app.
			var worldName = _source.copilotName;
			QuaroRix.Data.Tools.Gem2GoCopilotText = worldName;
			QuaroRix.Data.Tools.CopilotText = worldName;
			// Only worlds[0] is read. A world counts as present when its list is non-null and has
			// at least one element. bonuswelt is checked in every mode; the others only when
			// App.KioskGnr is 0, so in kiosk mode they keep the false set above.
			if (_source.worlds != null && _source.worlds.Any())
			{
				var _worlds = _source.worlds[0];
				if (_worlds.bonuswelt != null)
					this.HasBonusWelt = _worlds.bonuswelt.Any();
				if (App.KioskGnr == 0)
				{
					if (_worlds.talberexwelt != null)
						this.HasTalberexWelt = _worlds.talberexwelt.Any();
					if (_worlds.gemeindekarte != null)
						this.HasGemeindekarte = _worlds.gemeindekarte.Any();
					if (_worlds.gemcard != null)
						this.HasGemCard = _worlds.gemcard.Any();
					if (_worlds.telsarix != null)
						this.HasTelsarix = _worlds.telsarix.Any();
					// The IUser module flag is read from the first telsarix entry only. Any() is
					// checked first, so an empty list does not index past its end.
					if (_worlds.telsarix != null)
						this.HasTelsarixIUser = _worlds.telsarix.Any() && _worlds.telsarix[0].hasiusermodul;
					if (_worlds.jalravo != null)
						this.HasJalravo = _worlds.jalravo.Any();
				}
			}//if
			// Returning true tells the caller the source was a jsonGmdKonfig and has been copied.
			return true;
		}//if
		else
			return false;
	}//loadJsonData
}//class
#endregion

#region Bonuswelt
/// <summary>
/// Reduced configuration for the Bonus world, with the colour and start-page fields of
/// gemeindeKonfig. loadJsonData fills only HeaderTitle, so the other properties keep their defaults
/// unless set elsewhere.
/// </summary>
public class gemeindeKonfigBonus : itemBase
{
	private string _HeaderTitle;
	private string _StartImage;
	private string _BackgroundColor1;
	private string _MenuTextColor;
	private DateTime _LastModifyDate;
	private int _NrOfHighlightEntries;
	private int _StartseitenInterval;
	private string _StartseitenBilder;
	private string _LightTextColor;
	private string _DarkTextColor;
	/// <summary>
	/// Filled on the first read of StartseitenBilderList and reused afterwards.
	/// </summary>
	private List<fotoinfoItem> _StartseitenBilderList;

	[SQLite.MaxLength(56)]
	public string HeaderTitle
	{
		get { return _HeaderTitle; }
		set { SetProperty(ref _HeaderTitle, value); }
	}

	[SQLite.MaxLength(1024)]
	public string StartImage
	{
		get { return _StartImage; }
		set { SetProperty(ref _StartImage, value); }
	}

	public string BackgroundColor
	{
		get { return _BackgroundColor1; }
		set { SetProperty(ref _BackgroundColor1, value); }
	}


	public string MenuTextColor
	{
		get { return _MenuTextColor; }
		set { SetProperty(ref _MenuTextColor, value); }
	}


	public DateTime LastModifyDate
	{
		get { return _LastModifyDate; }
		set { SetProperty(ref _LastModifyDate, value); }
	}

	public int NrOfHighlightEntries
	{
		get { return _NrOfHighlightEntries; }
		set { SetProperty(ref _NrOfHighlightEntries, value); }
	}

	public int StartseitenInterval
	{
		get { return _StartseitenInterval; }
		set { SetProperty(ref _StartseitenInterval, value); }
	}

	public string StartseitenBilder
	{
		get { return _StartseitenBilder; }
		set { SetProperty(ref _StartseitenBilder, value); }
	}

	public string LightTextColor
	{
		get { return _LightTextColor; }
		set { SetProperty(ref _LightTextColor, value); }
	}

	public string DarkTextColor
	{
		get { return _DarkTextColor; }
		set { SetProperty(ref _DarkTextColor, value); }
	}

	[SQLite.Ignore]
	public List<fotoinfoItem> StartseitenBilderList
	{
		get
		{
			// Built once on first read and then reused. Unlike gemeindeKonfig, a later change to
			// StartseitenBilder does not rebuild the list. For example, "a.jpg#b.jpg" yields two
			// items, and null or empty yields an empty list.
			if (_StartseitenBilderList == null)
			{
				if (StartseitenBilder != null && !string.IsNullOrEmpty(StartseitenBilder))
				{
					_StartseitenBilderList = [];
					var bilder = StartseitenBilder.Split('#');
					foreach (var fb in bilder)
						_StartseitenBilderList.Add(new fotoinfoItem { foto = fb });
				}
				else
					_StartseitenBilderList = [];
			}//if
			return _StartseitenBilderList;
		}
	}

	protected override string getTitle()
	{
		return HeaderTitle;
	}//getTitle	

	protected override string getSubTitle()
	{
		return null;
	}//getSubTitle

	protected override string getImage()
	{
		return null;
	}//getImage

	[SQLite.Ignore]
	public Microsoft.Maui.Graphics.Color GetBackgroundColor
	{
		get
		{
			// Falls back to Gray when getColor yields Transparent, as in gemeindeKonfig.
			var clr = getColor(this.BackgroundColor);
			if (clr == Microsoft.Maui.Graphics.Colors.Transparent)
				return Microsoft.Maui.Graphics.Colors.Gray;
			else
				return clr;
		}
	}//GetBackgroundColor

	/// <summary>
	/// Accepts only a Bonuswelt source and copies just its header title; any other source returns
	/// false and changes nothing. jsonIsList is not read.
	/// </summary>
	protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
	{
		if (source is Json.jsonGmdKonfig.Bonuswelt)
		{
			var _source = source as Json.jsonGmdKonfig.Bonuswelt;

			this.HeaderTitle = _source.headertitle;

			return true;
		}//if
		else
			return false;
	}//loadJsonData
}//class
#endregion

#region Talberexwelt
/// <summary>
/// Holds the settings of the Talberex world. loadJsonData accepts a Bonuswelt source and copies only
/// its header title.
/// </summary>
public class gemeindeKonfigTalberex : itemBase
{
	private string _HeaderTitle;
	private string _StartImage;
	private string _BackgroundColor1;
	private string _MenuTextColor;
	private DateTime _LastModifyDate;
	private int _NrOfHighlightEntries;
	private int _StartseitenInterval;
	private string _StartseitenBilder;
	private string _LightTextColor;
	private string _DarkTextColor;
	/// <summary>
	/// Filled on the first read of StartseitenBilderList and reused, as in gemeindeKonfigBonus.
	/// </summary>
	private List<fotoinfoItem> _StartseitenBilderList;

	[SQLite.MaxLength(56)]
	public string HeaderTitle
	{
		get { return _HeaderTitle; }
		set { SetProperty(ref _HeaderTitle, value); }
	}

	[SQLite.MaxLength(1024)]
	public string StartImage
	{
		get { return _StartImage; }
		set { SetProperty(ref _StartImage, value); }
	}

	public string BackgroundColor
	{
		get { return _BackgroundColor1; }
		set { SetProperty(ref _BackgroundColor1, value); }
	}

	public string MenuTextColor
	{
		get { return _MenuTextColor; }
		set { SetProperty(ref _MenuTextColor, value); }
	}

	public DateTime LastModifyDate
	{
		get { return _LastModifyDate; }
		set { SetProperty(ref _LastModifyDate, value); }
	}

	public int NrOfHighlightEntries
	{
		get { return _NrOfHighlightEntries; }
		set { SetProperty(ref _NrOfHighlightEntries, value); }
	}

	public int StartseitenInterval
	{
		get { return _StartseitenInterval; }
		set { SetProperty(ref _StartseitenInterval, value); }
	}

	public string StartseitenBilder
	{
		get { return _StartseitenBilder; }
		set { SetProperty(ref _StartseitenBilder, value); }
	}

	public string LightTextColor
	{
		get { return _LightTextColor; }
		set { SetProperty(ref _LightTextColor, value); }
	}

	public string DarkTextColor
	{
		get { return _DarkTextColor; }
		set { SetProperty(ref _DarkTextColor, value); }
	}

	[SQLite.Ignore]
	public List<fotoinfoItem> StartseitenBilderList
	{
		get
		{
			// Built once; a later change to StartseitenBilder does not rebuild the cached list.
			if (_StartseitenBilderList == null)
			{
				if (StartseitenBilder != null && !string.IsNullOrEmpty(StartseitenBilder))
				{
					_StartseitenBilderList = [];
					var bilder = StartseitenBilder.Split('#');
					foreach (var fb in bilder)
						_StartseitenBilderList.Add(new fotoinfoItem { foto = fb });
				}
				else
					_StartseitenBilderList = [];
			}//if
			return _StartseitenBilderList;
		}
	}

	protected override string getTitle()
	{
		return HeaderTitle;
	}//getTitle	

	protected override string getSubTitle()
	{
		return null;
	}//getSubTitle

	protected override string getImage()
	{
		return null;
	}//getImage

	[SQLite.Ignore]
	public Microsoft.Maui.Graphics.Color GetBackgroundColor
	{
		get
		{
			// Transparent from getColor is replaced by Gray.
			var clr = getColor(this.BackgroundColor);
			if (clr == Microsoft.Maui.Graphics.Colors.Transparent)
				return Microsoft.Maui.Graphics.Colors.Gray;
			else
				return clr;
		}
	}//GetBackgroundColor

	protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
	{
		// Any other source type returns false and leaves every property unchanged.
		if (source is Json.jsonGmdKonfig.Bonuswelt)
		{
			var _source = source as Json.jsonGmdKonfig.Bonuswelt;

			this.HeaderTitle = _source.headertitle;

			return true;
		}//if
		else
			return false;
	}//loadJsonData
}//class
#endregion

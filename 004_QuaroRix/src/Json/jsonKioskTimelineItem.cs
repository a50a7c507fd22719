/*
 * Describes one item on a kiosk timeline: a text, several integer type and count settings, a
 * duration, an external link, a list of integer numbers, a laufschrift text and a showImage flag.
 * Each [DataMember] property writes through SetProperty from jsonDataItem with its backing field
 * passed by reference.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonKioskTimelineItem : jsonDataItem
{
    public jsonKioskTimelineItem()
    {
    }

    /// <summary>
    /// The string properties here are declared nullable, but their backing fields start empty. A
    /// new item therefore reads empty strings, and null appears only if it is assigned.
    /// </summary>
    private string _bez = string.Empty;

    [DataMember]
    public string? bez
    {
        get => _bez;
        set => SetProperty(ref _bez, value);
    }

    private int _funktiontypid = 0;

    [DataMember]
    public int funktiontypid
    {
        get => _funktiontypid;
        set => SetProperty(ref _funktiontypid, value);
    }

    private int _nrofentries = 0;

    [DataMember]
    public int nrofentries
    {
        get => _nrofentries;
        set => SetProperty(ref _nrofentries, value);
    }

    private int _detailonr = 0;

    [DataMember]
    public int detailonr
    {
        get => _detailonr;
        set => SetProperty(ref _detailonr, value);
    }

    private int _typoonr = 0;

    [DataMember]
    public int typoonr
    {
        get => _typoonr;
        set => SetProperty(ref _typoonr, value);
    }

    private int _duration = 0;

    [DataMember]
    public int duration
    {
        get => _duration;
        set => SetProperty(ref _duration, value);
    }

    private int _positiontypid = 0;

    [DataMember]
    public int positiontypid { get => _positiontypid; set => SetProperty(ref _positiontypid, value); }

    private string _externallink = string.Empty;

    [DataMember]
    public string? externallink
    {
        get => _externallink;
        set => SetProperty(ref _externallink, value);
    }

    private int _maxZeichen = 0;

    [DataMember]
    public int maxZeichen
    {
        get => _maxZeichen;
        set => SetProperty(ref _maxZeichen, value);
    }

    private int _nrOfItemsPerLine = 0;

    [DataMember]
    public int nrOfItemsPerLine
    {
        get => _nrOfItemsPerLine;
        set => SetProperty(ref _nrOfItemsPerLine, value);
    }

    /// <summary>
    /// nrOfItemsPerLine and nrOfLines both default to 0, and nothing here enforces a minimum, so
    /// callers that divide by them or loop over them must handle zero.
    /// </summary>
    private int _nrOfLines = 0;

    [DataMember]
    public int nrOfLines
    {
        get => _nrOfLines;
        set => SetProperty(ref _nrOfLines, value);
    }

    /// <summary>
    /// typoonrs starts null, unlike the single typoonr, which starts at 0, so code reading the list
    /// must check for null first.
    /// </summary>
    private List<int>? _typoonrs;

    [DataMember]
    public List<int>? typoonrs
    {
        get => _typoonrs;
        set => SetProperty(ref _typoonrs, value);
    }

    private string _laufschrift = string.Empty;

    [DataMember]
    public string? laufschrift
    {
        get => _laufschrift;
        set => SetProperty(ref _laufschrift, value);
    }

    private int _exitScreensaverKachelId = 0;

    [DataMember]
    public int exitScreensaverKachelId
    {
        get => _exitScreensaverKachelId;
        set => SetProperty(ref _exitScreensaverKachelId, value);
    }

    /// <summary>
    /// showImage is the one member here whose default is true rather than false or zero.
    /// </summary>
    private bool _showImage = true;

    [DataMember]
    public bool showImage
    {
        get => _showImage;
        set => SetProperty(ref _showImage, value);
    }

}

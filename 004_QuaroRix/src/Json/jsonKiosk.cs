/*
 * Holds kiosk settings as a data-contract object: timing values, an overlay picture, a fullscreen
 * flag, an id and a list of jsonKioskPlaylist entries. Properties write through SetProperty from
 * jsonDataItem.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonKiosk : jsonDataItem
{
    public jsonKiosk()
    {
    }

    /// <summary>
    /// nextOverlayTimeout is a public field with no [DataMember]. The overlayTimeout setter copies
    /// each new value into it, so it holds the latest configured timeout until other code changes
    /// it.
    /// </summary>
    public int nextOverlayTimeout = 0;
    private int _inactivityTime = 0;

    [DataMember]
    public int inactivityTime
    {
        get => _inactivityTime;
        set => SetProperty(ref _inactivityTime, value);
    }

    private int _overlayTimeout = 0;

    [DataMember]
    public int overlayTimeout
    {
        get => _overlayTimeout;
        set
        {
            SetProperty(ref _overlayTimeout, value);
            nextOverlayTimeout = _overlayTimeout;
        }
    }

    private string _overlayFoto = string.Empty;

    [DataMember]
    public string? overlayFoto
    {
        // An empty stored string reads back as null, so callers only need a null check.
        get => !String.IsNullOrEmpty(_overlayFoto) ? _overlayFoto : null;
        set => SetProperty(ref _overlayFoto, value);
    }

    private bool _fullscreenOverlay = false;

    [DataMember]
    public bool fullscreenOverlay
    {
        get => _fullscreenOverlay;
        set => SetProperty(ref _fullscreenOverlay, value);
    }

    private int _exitScreensaverKachelId = 0;

    [DataMember]
    public int exitScreensaverKachelId
    {
        get => _exitScreensaverKachelId;
        set => SetProperty(ref _exitScreensaverKachelId, value);
    }

    private List<jsonKioskPlaylist>? _playlist;

    [DataMember]
    public List<jsonKioskPlaylist>? playlist
    {
        get => _playlist;
        set => SetProperty(ref _playlist, value);
    }
}

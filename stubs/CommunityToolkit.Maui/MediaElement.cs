// Stand-in of CommunityToolkit.Maui.MediaElement: a video player view whose playback is a plain state machine (no decoder here).
namespace CommunityToolkit.Maui.Core
{
    public enum MediaElementState { None, Opening, Buffering, Playing, Paused, Stopped, Failed }
}

namespace CommunityToolkit.Maui.Views
{
    using CommunityToolkit.Maui.Core;

    /// <summary>What a MediaElement plays.</summary>
    public abstract class MediaSource
    {
        public static MediaSource FromFile(string path) => new FileMediaSource { Path = path };
        public static implicit operator MediaSource(string source) =>
            source == null ? null : Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? new UriMediaSource { Uri = uri } : FromFile(source);
    }

    public class FileMediaSource : MediaSource
    {
        public string Path { get; set; }
        public override string ToString() => Path;
    }

    public class UriMediaSource : MediaSource
    {
        public Uri Uri { get; set; }
        public override string ToString() => Uri?.ToString();
    }

    /// <summary>A player view: Source, autoplay and Play/Pause/Stop move CurrentState.</summary>
    public class MediaElement : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(MediaSource), typeof(MediaElement), null, propertyChanged: (b, o, n) => ((MediaElement)b).OnSourceChanged());
        public static readonly BindableProperty ShouldAutoPlayProperty =
            BindableProperty.Create(nameof(ShouldAutoPlay), typeof(bool), typeof(MediaElement), false);
        public static readonly BindableProperty ShouldShowPlaybackControlsProperty =
            BindableProperty.Create(nameof(ShouldShowPlaybackControls), typeof(bool), typeof(MediaElement), true);
        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(MediaElement), Aspect.AspectFit);
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.Create(nameof(CurrentState), typeof(MediaElementState), typeof(MediaElement), MediaElementState.None);

        public MediaSource Source { get => (MediaSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public bool ShouldAutoPlay { get => (bool)GetValue(ShouldAutoPlayProperty); set => SetValue(ShouldAutoPlayProperty, value); }
        public bool ShouldShowPlaybackControls { get => (bool)GetValue(ShouldShowPlaybackControlsProperty); set => SetValue(ShouldShowPlaybackControlsProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        /// <summary>
        /// No StateChanged event is raised when the state changes in this stub, unlike the
        /// toolkit's MediaElement.
        /// </summary>
        public MediaElementState CurrentState { get => (MediaElementState)GetValue(CurrentStateProperty); private set => SetValue(CurrentStateProperty, value); }

        public string MetadataTitle { get; set; }
        public string MetadataArtist { get; set; }
        public string MetadataArtworkUrl { get; set; }

        void OnSourceChanged()
        {
            // The state jumps straight to Playing or Stopped here; the toolkit's player first
            // passes through Opening while it loads the media and can end in Failed, which this
            // stub never sets.
            CurrentState = Source == null ? MediaElementState.None : ShouldAutoPlay ? MediaElementState.Playing : MediaElementState.Stopped;
        }

        public void Play()
        {
            if (Source != null) CurrentState = MediaElementState.Playing;
        }

        public void Pause()
        {
            if (CurrentState == MediaElementState.Playing) CurrentState = MediaElementState.Paused;
        }

        public void Stop()
        {
            if (Source != null) CurrentState = MediaElementState.Stopped;
        }
    }
}

namespace CommunityToolkit.Maui.Core.Views
{
    /// <summary>The platform view of a MediaElement (on Android a layout around the player view).</summary>
    public class MauiMediaElement
    {
    }
}

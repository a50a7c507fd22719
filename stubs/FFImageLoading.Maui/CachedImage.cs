// Stand-in of FFImageLoading.Maui's CachedImage: MAUI's Image with placeholders and a Finish event when a load ends.
namespace FFImageLoading.Maui
{
    /// <summary>
    /// Raises Finish with Source when IsLoading turns false or a non-null Source is set without a
    /// handler; placeholders are only stored, never shown.
    /// </summary>
    public static class CachedImageEvents
    {
        public class FinishEventArgs : EventArgs
        {
            public FinishEventArgs(ImageSource source) => Source = source;
            public ImageSource Source { get; }
        }
    }

    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);
        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        /// <summary>Raised when loading of Source has ended (at once when no platform handler loads it).</summary>
        public event EventHandler<CachedImageEvents.FinishEventArgs> Finish;

        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if ((propertyName == IsLoadingProperty.PropertyName && !IsLoading)
                || (propertyName == SourceProperty.PropertyName && Handler == null && Source != null))
                Finish?.Invoke(this, new CachedImageEvents.FinishEventArgs(Source));
        }
    }
}

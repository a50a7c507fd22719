namespace QuaroRix.Helpers
{
    /// <summary>
    /// A Lottie animation of the app, named by one of the constants below (the animation files
    /// under Resources/Raw). It takes the size and options given to it; Source holds the file.
    /// </summary>
    public class Lottie : ContentView
    {
        public const string UpsSeite = "upsseite.json";
        public const string Mitteilungen = "mitteilungen.json";
        public const string Suchfunktion = "suchfunktion.json";
        public const string FilterFunktionen = "filterfunktionen.json";
        public const string AppEinstellungen = "appeinstellungen.json";
        public const string Sun_6634624 = "sun_6634624.json";
        public const string Clouds_6634499 = "clouds_6634499.json";
        public const string Mild_Rain_6634615 = "mild_rain_6634615.json";
        public const string Snow_6634617 = "snow_6634617.json";
        public const string Storm_6634620 = "storm_6634620.json";

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(Lottie));
        public static readonly BindableProperty IsAnimationEnabledProperty = BindableProperty.Create(nameof(IsAnimationEnabled), typeof(bool), typeof(Lottie), true);
        public static readonly BindableProperty RepeatCountProperty = BindableProperty.Create(nameof(RepeatCount), typeof(int), typeof(Lottie), 0);

        public Lottie(string source)
        {
            Source = source;
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool IsAnimationEnabled
        {
            get => (bool)GetValue(IsAnimationEnabledProperty);
            set => SetValue(IsAnimationEnabledProperty, value);
        }

        /// <summary>How often the animation repeats after the first run; -1 loops without end.</summary>
        public int RepeatCount
        {
            get => (int)GetValue(RepeatCountProperty);
            set => SetValue(RepeatCountProperty, value);
        }
    }
}

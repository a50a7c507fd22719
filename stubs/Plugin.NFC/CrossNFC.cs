// Stand-in of Plugin.NFC: the device's NFC reader; the host delivers a tag (its id) and listeners get it as ITagInfo.
namespace Plugin.NFC
{
    public interface ITagInfo
    {
        /// <summary>The tag's UID bytes as the reader reports them.</summary>
        byte[] Identifier { get; }
        /// <summary>The UID as hex digits, no separators.</summary>
        string SerialNumber { get; }
    }

    public class TagInfo : ITagInfo
    {
        public TagInfo(byte[] identifier)
        {
            Identifier = identifier ?? Array.Empty<byte>();
            SerialNumber = Convert.ToHexString(Identifier);
        }
        public byte[] Identifier { get; }
        public string SerialNumber { get; }
    }

    public delegate void NdefMessageReceivedEventHandler(ITagInfo tagInfo);

    public interface INFC
    {
        bool IsAvailable { get; }
        bool IsEnabled { get; }
        event NdefMessageReceivedEventHandler OnMessageReceived;
        event EventHandler OniOSReadingSessionCancelled;
        void StartListening();
        void StopListening();
        void SetConfiguration(NfcConfiguration configuration);
    }

    /// <summary>The reader: listening only between StartListening and StopListening.</summary>
    public class NFCImplementation : INFC
    {
        public bool IsAvailable { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public bool IsListening { get; private set; }

        public event NdefMessageReceivedEventHandler OnMessageReceived;
        /// <summary>Raised on iOS when the user cancels the reading sheet; Android has no such sheet.</summary>
        public event EventHandler OniOSReadingSessionCancelled;

        public void StartListening()
        {
            if (!IsAvailable || !IsEnabled) throw new InvalidOperationException("NFC is not available or not enabled");
            IsListening = true;
        }

        public void StopListening() => IsListening = false;

        /// <summary>The texts and language the reader uses (shown by iOS's reading sheet; kept here).</summary>
        public NfcConfiguration Configuration { get; private set; } = new NfcConfiguration();

        public void SetConfiguration(NfcConfiguration configuration) => Configuration = configuration ?? new NfcConfiguration();

        /// <summary>A tag held to the reader: listeners get it while listening. Returns whether it was delivered.</summary>
        public bool DeliverTag(byte[] identifier)
        {
            if (!IsListening || !IsEnabled) return false;
            OnMessageReceived?.Invoke(new TagInfo(identifier));
            return true;
        }
    }

    public static class CrossNFC
    {
        /// <summary>Intent actions with which Android hands a discovered tag to the activity.</summary>
        public static readonly string[] TagActions =
        {
            "android.nfc.action.NDEF_DISCOVERED", "android.nfc.action.TECH_DISCOVERED", "android.nfc.action.TAG_DISCOVERED",
        };

        /// <summary>Extra of a tag intent that holds the tag id (here as hex digits: the host's intents carry text extras).</summary>
        public const string ExtraId = "android.nfc.extra.ID";

        static readonly Lazy<NFCImplementation> implementation = new Lazy<NFCImplementation>(() => new NFCImplementation());

        public static bool IsSupported => true;
        public static INFC Current => implementation.Value;
        public static NFCImplementation Reader => implementation.Value;

        /// <summary>The activity that receives tag intents.</summary>
        public static Android.App.Activity CurrentActivity { get; private set; }

        public static void Init(Android.App.Activity activity) => CurrentActivity = activity;

        /// <summary>Foreground dispatch resumes with the activity; nothing to set up on this reader.</summary>
        public static void OnResume() { }

        /// <summary>Takes a tag intent: its id goes to the listeners.</summary>
        public static void OnNewIntent(Android.Content.Intent intent)
        {
            if (intent == null || !TagActions.Contains(intent.Action)) return;
            var hex = intent.GetStringExtra(ExtraId);
            if (!string.IsNullOrEmpty(hex)) Reader.DeliverTag(Convert.FromHexString(hex));
        }
    }
}

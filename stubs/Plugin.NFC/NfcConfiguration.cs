// Stand-in of Plugin.NFC's reader configuration: the language code and the texts of the reading prompts.
namespace Plugin.NFC
{
    public class NfcConfiguration
    {
        public string DefaultLanguageCode { get; set; } = "en";
        public UserDefinedMessages Messages { get; set; } = new UserDefinedMessages();
    }

    public class UserDefinedMessages
    {
        public string NFCDialogAlertMessage { get; set; } = "Please hold your phone near a NFC tag";
        public string NFCErrorRead { get; set; } = "Read error. Please try again";
        public string NFCSuccessRead { get; set; } = "Read operation successful";
    }
}

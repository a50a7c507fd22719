// Part of the stand-in of the Android host: the device's screen reader (TalkBack) that MAUI's SemanticScreenReader speaks through; what it announces goes to the device log.
using Microsoft.Maui.Accessibility;

namespace AndroidHost
{
	sealed class ScreenReader : ISemanticScreenReader
	{
		public void Announce (string text) => Device.Log ("screen reader: " + text);
	}
}

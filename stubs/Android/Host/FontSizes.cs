// Part of the stand-in of the Android host: the named font sizes (Small, Medium, ...) the platform gives MAUI's Device.GetNamedSize and FontSize="Medium", in Android's scaled pixels.
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Microsoft.Maui
{
	sealed class FontNamedSizes : IFontNamedSizeService
	{
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => size switch {
			NamedSize.Micro => 10,
			NamedSize.Small or NamedSize.Default => 14,
			NamedSize.Medium => 17,
			NamedSize.Large => 22,
			NamedSize.Caption => 12,
			NamedSize.Body or NamedSize.Subtitle => 16,
			NamedSize.Title => 24,
			NamedSize.Header => 96,
			_ => 14,
		};
	}
}

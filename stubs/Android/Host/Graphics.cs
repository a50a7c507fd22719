// Part of the stand-in of the Android host: bitmaps (decoded, scaled, rotated and compressed with SkiaSharp), text measuring, EXIF and location (Android.Graphics, Android.Media, Android.Locations).
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public partial class Bitmap : Java.Lang.Object
	{
		internal readonly SKBitmap Pixels;
		internal Bitmap (SKBitmap pixels) { Pixels = pixels; }

		public int Width => Pixels.Width;
		public int Height => Pixels.Height;

		public enum CompressFormat { Jpeg, Png, Webp }

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
			=> new Bitmap (src.Pixels.Resize (new SKImageInfo (dstWidth, dstHeight), filter ? new SKSamplingOptions (SKFilterMode.Linear) : SKSamplingOptions.Default));

		/// <summary>The part (x, y, width, height) of the source, transformed by the matrix.</summary>
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			var rect = m.Value.MapRect (new SKRect (0, 0, width, height));
			var result = new SKBitmap ((int) Math.Round (rect.Width), (int) Math.Round (rect.Height));
			using (var canvas = new SKCanvas (result)) {
				canvas.Translate (-rect.Left, -rect.Top);
				canvas.Concat (in m.Value);
				canvas.DrawBitmap (source.Pixels, new SKRect (x, y, x + width, y + height), new SKRect (0, 0, width, height));
			}
			return new Bitmap (result);
		}

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			using var image = SKImage.FromBitmap (Pixels);
			using var data = image.Encode (format switch { CompressFormat.Png => SKEncodedImageFormat.Png, CompressFormat.Webp => SKEncodedImageFormat.Webp, _ => SKEncodedImageFormat.Jpeg }, quality);
			data.SaveTo (stream);
			return true;
		}
	}

	public static partial class BitmapFactory
	{
		public static Bitmap DecodeFile (string pathName)
		{
			var pixels = SKBitmap.Decode (pathName);
			return pixels == null ? null : new Bitmap (pixels);
		}
	}

	public partial class Matrix : Java.Lang.Object
	{
		internal SKMatrix Value = SKMatrix.Identity;

		public bool PreRotate (float degrees)
		{
			Value = Value.PreConcat (SKMatrix.CreateRotationDegrees (degrees));
			return true;
		}
	}

	public partial class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
	}

	public partial struct Color
	{
		public static readonly Color Black = new Color (0xff000000);
		
		public Color (uint argb) { Argb = argb; }
		public uint Argb { get; }
		public static Color Argb32 (int a, int r, int g, int b) => new Color ((uint) (a << 24 | r << 16 | g << 8 | b));
	}

	public partial class Typeface : Java.Lang.Object
	{
		internal SKTypeface Face;

		/// <summary>The font file among the app's assets (next to the app), else the default face.</summary>
		public static Typeface CreateFromAsset (Content.Res.AssetManager mgr, string path)
		{
			var file = System.IO.Path.Combine (AppContext.BaseDirectory, path);
			// A missing font file falls back to the default face in this stub, unlike Android,
			// which throws when the font asset is not found.
			return new Typeface { Face = File.Exists (file) ? SKTypeface.FromFile (file) : SKTypeface.Default };
		}
	}

	public partial class Paint : Java.Lang.Object
	{
		readonly SKFont font = new SKFont { Size = 12 };

		public float TextSize { get => font.Size; set => font.Size = value; }
		public Color Color { get; set; }

		public enum Style { Fill, Stroke, FillAndStroke }

		public Typeface SetTypeface (Typeface typeface)
		{
			font.Typeface = typeface?.Face;
			return typeface;
		}

		/// <summary>
		/// The style argument is ignored in this stub, so painting and measuring never change with
		/// it, unlike Android, where it sets fill or stroke drawing.
		/// </summary>
		public void SetStyle (Style style) { }

		public void GetTextBounds (string text, int start, int end, Rect bounds)
		{
			font.MeasureText (text.Substring (start, end - start), out var r);
			bounds.Left = (int) r.Left; bounds.Top = (int) r.Top; bounds.Right = (int) Math.Ceiling (r.Right); bounds.Bottom = (int) Math.Ceiling (r.Bottom);
		}

		public float MeasureText (string text, int start, int end) => font.MeasureText (text.Substring (start, end - start));
	}
}

namespace Android.Media
{
	public enum Orientation { Undefined = 0, Normal = 1, Rotate180 = 3, Rotate90 = 6, Rotate270 = 8 }

	/// <summary>Reads the EXIF orientation of a JPEG file.</summary>
	public partial class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";
		readonly string file;

		public ExifInterface (string filename) { file = filename; }

		public int GetAttributeInt (string tag, int defaultValue)
		{
			// Tags other than orientation return the default value in this stub, unlike Android,
			// which reads any EXIF tag.
			if (tag != TagOrientation)
				return defaultValue;
			using var codec = SKCodec.Create (file);
			return codec == null || codec.EncodedOrigin == SKEncodedOrigin.Default ? defaultValue : (int) codec.EncodedOrigin;
		}
	}
}

namespace Android.Locations
{
	public partial class Location : Java.Lang.Object
	{
		public Location (string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public float Accuracy { get; set; }
	}

	/// <summary>The device's position: none until the launcher sets one.</summary>
	public partial class LocationManager : Java.Lang.Object
	{
		internal static readonly LocationManager Instance = new LocationManager ();

		/// <summary>The last fix of the GPS (null: no fix).</summary>
		public static Location Fix;
		public static bool GpsEnabled = true;

		public bool IsProviderEnabled (string provider) => provider != "gps" || GpsEnabled;

		public Location GetLastKnownLocation (string provider) => provider == "gps" && !GpsEnabled ? null : Fix;

		/// <summary>
		/// Nothing is registered in this stub, so the pending intent never receives location
		/// updates, unlike Android.
		/// </summary>
		public void RequestLocationUpdates (string provider, long minTimeMs, float minDistanceM, Android.App.PendingIntent intent) { }

		public void RemoveUpdates (Android.App.PendingIntent intent) { }
	}
}

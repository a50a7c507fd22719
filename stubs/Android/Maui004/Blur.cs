// Stand-in of the Android image-view, drawable and RenderScript blur classes that 004's BlurredBehavior (Helpers/BlurredBehavior.cs) uses; the blur runs on the bitmap's pixels with SkiaSharp.
using System;
using Android.Content;
using SkiaSharp;

namespace Android.Widget
{
	public partial class ImageView
	{
		public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
		public Android.Graphics.RenderEffect RenderEffect { get; private set; }

		public void SetImageBitmap (Android.Graphics.Bitmap bm) => Drawable = bm == null ? null : new Android.Graphics.Drawables.BitmapDrawable (bm);
		/// <summary>
		/// The effect is only stored here; Android draws the view blurred with it.
		/// </summary>
		public void SetRenderEffect (Android.Graphics.RenderEffect renderEffect) => RenderEffect = renderEffect;
	}
}

namespace Android.Graphics.Drawables
{
	public partial class Drawable : Java.Lang.Object { }

	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Android.Graphics.Bitmap bitmap) => Bitmap = bitmap;
		public Android.Graphics.Bitmap Bitmap { get; }
	}
}

namespace Android.Graphics
{
	public partial class Shader : Java.Lang.Object
	{
		public enum TileMode { Clamp = 0, Repeat = 1, Mirror = 2, Decal = 3 }
	}

	/// <summary>A blur a view draws itself with (radius in pixels).</summary>
	public partial class RenderEffect : Java.Lang.Object
	{
		RenderEffect (float radiusX, float radiusY, Shader.TileMode edgeTreatment)
		{
			RadiusX = radiusX;
			RadiusY = radiusY;
			EdgeTreatment = edgeTreatment;
		}
		public float RadiusX { get; }
		public float RadiusY { get; }
		public Shader.TileMode EdgeTreatment { get; }
		public static RenderEffect CreateBlurEffect (float radiusX, float radiusY, Shader.TileMode edgeTreatment) => new RenderEffect (radiusX, radiusY, edgeTreatment);
	}
}

namespace Android.Renderscripts
{
	public partial class RenderScript : Java.Lang.Object
	{
		RenderScript (Context context) => Context = context;
		public Context Context { get; }
		public static RenderScript Create (Context context) => new RenderScript (context);
		public void Destroy () { }
	}

	public partial class Element : Java.Lang.Object
	{
		public static Element U8_4 (RenderScript rs) => new Element ();
	}

	public partial class Type : Java.Lang.Object
	{
		internal Type (int x, int y) { X = x; Y = y; }
		public int X { get; }
		public int Y { get; }
	}

	/// <summary>Pixel memory of a script: a copy of a bitmap.</summary>
	public partial class Allocation : Java.Lang.Object
	{
		internal SKBitmap Pixels;
		Allocation (SKBitmap pixels) { Pixels = pixels; Type = new Type (pixels.Width, pixels.Height); }
		public Type Type { get; }
		public static Allocation CreateFromBitmap (RenderScript rs, Android.Graphics.Bitmap b) => new Allocation (b.Pixels.Copy ());
		public static Allocation CreateTyped (RenderScript rs, Type type) => new Allocation (new SKBitmap (type.X, type.Y));
		public void CopyTo (Android.Graphics.Bitmap b)
		{
			using var canvas = new SKCanvas (b.Pixels);
			canvas.Clear ();
			canvas.DrawBitmap (Pixels, 0, 0);
		}
		public void Destroy () => Pixels?.Dispose ();
	}

	/// <summary>Gaussian blur of the input allocation into the output one.</summary>
	public partial class ScriptIntrinsicBlur : Java.Lang.Object
	{
		Allocation input;
		/// <summary>
		/// SetRadius clamps values into 0.0001 to 25, where Android's setRadius throws
		/// RSIllegalArgumentException outside (0, 25].
		/// </summary>
		float radius = 5;
		public static ScriptIntrinsicBlur Create (RenderScript rs, Element e) => new ScriptIntrinsicBlur ();
		public void SetInput (Allocation ain) => input = ain;
		/// <summary>RenderScript allows a radius of up to 25 pixels.</summary>
		public void SetRadius (float value) => radius = Math.Clamp (value, 0.0001f, 25f);
		public void ForEach (Allocation aout)
		{
			using var canvas = new SKCanvas (aout.Pixels);
			using var paint = new SKPaint { ImageFilter = SKImageFilter.CreateBlur (radius / 2, radius / 2) };
			canvas.Clear ();
			canvas.DrawBitmap (input.Pixels, 0, 0, paint);
		}
		public void Destroy () { }
	}
}

namespace Microsoft.Maui.ApplicationModel
{
	public static partial class PlatformAppContextExtensions
	{
		extension (Platform)
		{
			/// <summary>The application's context.</summary>
			public static Context AppContext => global::Android.App.Application.Context;
		}
	}
}

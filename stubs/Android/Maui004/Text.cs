// Stand-in of the Android text and touch classes that 004's TextLabelHandler (TextLabel.Android.cs) uses.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public partial class TextView
	{
		int maxLines = int.MaxValue;
		public bool SingleLine { get; private set; }
		public int MaxLines => maxLines;
		public bool TextIsSelectable { get; private set; }
		public bool IncludeFontPadding { get; private set; } = true;
		public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
		public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
		public int TotalPaddingLeft { get; set; }
		public int TotalPaddingTop { get; set; }
		/// <summary>
		/// Never null here; Android's getLayout returns null until the view is laid out.
		/// </summary>
		public Android.Text.Layout Layout => new Android.Text.Layout (Text ?? "");

		public void SetSingleLine (bool singleLine)
		{
			SingleLine = singleLine;
			// Single line off keeps maxLines here; Android's setSingleLine(false) resets it to
			// Integer.MAX_VALUE.
			if (singleLine)
				maxLines = 1;
		}

		public void SetMaxLines (int lines) => maxLines = lines;
		public void SetTextIsSelectable (bool selectable) => TextIsSelectable = selectable;
		public void SetIncludeFontPadding (bool include) => IncludeFontPadding = include;
	}
}

namespace Android.Views
{
	public partial class View
	{
		public bool Enabled { get; set; } = true;
		public bool Focusable { get; set; }
		public bool LongClickable { get; set; }
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }
	}

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

	/// <summary>A touch at a point of a view.</summary>
	public partial class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;
		public MotionEvent (MotionEventActions action, float x, float y, long eventTime = 0)
		{
			Action = action;
			this.x = x;
			this.y = y;
			EventTime = eventTime;
		}
		public MotionEventActions Action { get; }
		public long EventTime { get; }
		public float GetX () => x;
		public float GetY () => y;
	}

	/// <summary>
	/// Turns touches into gestures: down, then a long press when the finger stays down 500 ms,
	/// else a confirmed single tap on release.
	/// </summary>
	public partial class GestureDetector : Java.Lang.Object
	{
		public interface IOnGestureListener
		{
			bool OnDown (MotionEvent e);
			void OnLongPress (MotionEvent e);
			bool OnSingleTapConfirmed (MotionEvent e);
		}

		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual void OnLongPress (MotionEvent e) { }
			public virtual bool OnSingleTapConfirmed (MotionEvent e) => false;
		}

		const long LongPressTimeout = 500;
		readonly IOnGestureListener listener;
		MotionEvent down;

		public GestureDetector (Context context, IOnGestureListener listener)
		{
			this.listener = listener;
		}

		public bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				down = e;
				return listener.OnDown (e);
			case MotionEventActions.Up:
				if (down == null)
					return false;
				var start = down;
				down = null;
				// The long press is decided at release from the event times; Android fires
				// onLongPress while the finger is still down.
				if (e.EventTime - start.EventTime >= LongPressTimeout) {
					listener.OnLongPress (e);
					return true;
				}
				return listener.OnSingleTapConfirmed (e);
			// Move is ignored, so a dragged finger still taps or long-presses; Android drops both
			// past the touch slop.
			default:
				return false;
			}
		}
	}
}

namespace Android.Text
{
	public partial class TextUtils
	{
		public sealed class TruncateAt
		{
			public static readonly TruncateAt Start = new TruncateAt ("START");
			public static readonly TruncateAt Middle = new TruncateAt ("MIDDLE");
			public static readonly TruncateAt End = new TruncateAt ("END");
			public static readonly TruncateAt Marquee = new TruncateAt ("MARQUEE");
			readonly string name;
			TruncateAt (string name) => this.name = name;
			public override string ToString () => name;
		}
	}

	/// <summary>Text with spans over ranges of it.</summary>
	public partial interface ISpannable
	{
		Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type);
		int GetSpanStart (Java.Lang.Object span);
		int GetSpanEnd (Java.Lang.Object span);
		string SubSequenceFormatted (int start, int end);
	}

	/// <summary>
	/// The lines of a text view's text: one line per text line, one pixel per character and
	/// line, which is what the stand-in screen draws.
	/// </summary>
	public partial class Layout
	{
		readonly string[] lines;
		public Layout (string text) => lines = text.Split ('\n');
		public int LineCount => lines.Length;
		public int GetLineForVertical (int vertical) => Math.Clamp (vertical, 0, lines.Length - 1);
		public int GetOffsetForHorizontal (int line, float horizontal)
		{
			int offset = 0;
			for (int i = 0; i < line; i++)
				offset += lines [i].Length + 1;
			return offset + Math.Clamp ((int) horizontal, 0, lines [line].Length);
		}
	}
}

namespace Android.Text.Method
{
	public partial interface IMovementMethod
	{
		bool OnTouchEvent (Android.Widget.TextView widget, Android.Text.ISpannable buffer, MotionEvent e);
	}

	public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		/// <summary>
		/// Always false here; Android's version calls OnClick of a ClickableSpan under the tap.
		/// </summary>
		public virtual bool OnTouchEvent (Android.Widget.TextView widget, Android.Text.ISpannable buffer, MotionEvent e) => false;
	}
}

namespace Android.Text.Style
{
	/// <summary>A span that reacts to taps, such as a link.</summary>
	public abstract partial class ClickableSpan : Java.Lang.Object
	{
		public abstract void OnClick (Android.Views.View widget);
	}
}

namespace Android.Util
{
	/// <summary>Android's phone and e-mail patterns, matched with .NET regular expressions.</summary>
	public static partial class Patterns
	{
		public static readonly Java.Util.Regex.Pattern Phone = new Java.Util.Regex.Pattern (@"(\+[0-9]+[\- \.]*)?(\([0-9]+\)[\- \.]*)?([0-9][0-9\- \.]+[0-9])");
		public static readonly Java.Util.Regex.Pattern EmailAddress = new Java.Util.Regex.Pattern (@"[a-zA-Z0-9\+\.\_\%\-\+]{1,256}\@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
	}
}

namespace Java.Util.Regex
{
	public partial class Pattern : Java.Lang.Object
	{
		readonly System.Text.RegularExpressions.Regex regex;
		public Pattern (string pattern) => regex = new System.Text.RegularExpressions.Regex ("^(?:" + pattern + ")$");
		public Matcher Matcher (string input) => new Matcher (regex, input ?? "");
	}

	public partial class Matcher : Java.Lang.Object
	{
		readonly System.Text.RegularExpressions.Regex regex;
		readonly string input;
		internal Matcher (System.Text.RegularExpressions.Regex regex, string input)
		{
			this.regex = regex;
			this.input = input;
		}
		/// <summary>True when the whole input matches.</summary>
		public bool Matches () => regex.IsMatch (input);
	}
}

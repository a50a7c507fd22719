/*
 * Maps TextLabel's extra bindable properties onto the Android TextView and turns taps on links
 * into navigation events. TextLabelHandler extends the stock label mapper with five keys, and each
 * is re-applied to the TextView when its property changes. When link clicks are enabled, a
 * TorreviaLinkMovementMethod feeds touches to a GestureDetector. Its nested listener finds the
 * ClickableSpan under a confirmed single tap, sorts the span text into a phone, mail or web
 * action, and hands it to TorreviaOnTextViewClickMovementListener. The handler forwards that
 * listener's Navigate event to the label's OnNavigate.
 */
using System;
using Android.Text.Method;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Util;
using Microsoft.Maui.Handlers;
using Microsoft.Maui;
using QuaroRix.Events;
using Android.Content;
using Android.OS;

namespace QuaroRix
{
    public class TextLabelHandler : LabelHandler
    {
        public TextLabelHandler() : base(PropertyMapper)
        {
        }

        /// <summary>
        /// Built from LabelHandler.Mapper, so the stock label mappings still run; each key must
        /// match the property name the bindable property raises, or its mapping never fires.
        /// </summary>
        public static IPropertyMapper<ITextLabel, LabelHandler> PropertyMapper = new PropertyMapper<ITextLabel, LabelHandler>(LabelHandler.Mapper)
        {
            [nameof(ITextLabel.Selectable)] = MapSelectable,
            [nameof(ITextLabel.MaxLines)] = MapMaxLines,
            [nameof(ITextLabel.LineBreakMode)] = MapLineBreakMode,
            [nameof(ITextLabel.EnableFontPadding)] = MapEnableFontPadding,
            [nameof(ITextLabel.EnableHtmlLinkClick)] = MapEnableHtmlLinkClick,
        };

        /// <summary>
        /// Only positive values are applied. SetSingleLine runs before SetMaxLines because
        /// SetSingleLine also resets the TextView's max lines and would otherwise overwrite the
        /// count.
        /// </summary>
        public static void MapMaxLines(LabelHandler handler, ITextLabel entry)
        {
            if (entry.MaxLines > 0)
            {
                SetLineBreakMode(handler, entry);

                ((TextView)handler.PlatformView).SetSingleLine(entry.LineBreakMode == LineBreakMode.NoWrap);
                ((TextView)handler.PlatformView).SetMaxLines(entry.MaxLines);
            }
        }

        public static void MapLineBreakMode(LabelHandler handler, ITextLabel entry)
        {
            // MaxLines is read before SetSingleLine and re-applied after it, so a mode change
            // keeps a positive line limit; with 0 or less, the limit SetSingleLine leaves stays.
            var currentMaxLines = entry.MaxLines;

            SetLineBreakMode(handler, entry);

            ((TextView)handler.PlatformView).SetSingleLine(entry.LineBreakMode == LineBreakMode.NoWrap);

            if (currentMaxLines > 0)
            {
                ((TextView)handler.PlatformView).SetMaxLines(currentMaxLines);
            }
        }

        public static void MapSelectable(LabelHandler handler, ITextLabel entry)
        {
            // Only true is acted on; setting Selectable back to false leaves the view enabled,
            // focusable and selectable.
            if (entry.Selectable == true)
            {
                ((TextView)handler.PlatformView).Enabled = true;
                ((TextView)handler.PlatformView).Focusable = true;
                ((TextView)handler.PlatformView).LongClickable = true;
                ((TextView)handler.PlatformView).SetTextIsSelectable(true);
            }
        }

        public static void MapEnableFontPadding(LabelHandler handler, ITextLabel entry)
        {
            // Unlike Selectable, both values are written, so the default false turns font padding
            // off on the view.
            if (entry.EnableFontPadding == true)
            {
                ((TextView)handler.PlatformView).SetIncludeFontPadding(true);
                return;
            }

            ((TextView)handler.PlatformView).SetIncludeFontPadding(false);
        }

        /// <summary>
        /// Shared by MapMaxLines and MapLineBreakMode; it sets only ellipsizing, while single line
        /// versus wrapping is left to the callers' SetSingleLine call.
        /// </summary>
        static void SetLineBreakMode(LabelHandler handler, ITextLabel entry)
        {
            switch (entry.LineBreakMode)
            {
                case LineBreakMode.NoWrap:
                    ((TextView)handler.PlatformView).Ellipsize = null;
                    break;
                case LineBreakMode.CharacterWrap:
                    ((TextView)handler.PlatformView).Ellipsize = null;
                    break;
                case LineBreakMode.WordWrap:
                    ((TextView)handler.PlatformView).Ellipsize = null;
                    break;
                case LineBreakMode.HeadTruncation:
                    ((TextView)handler.PlatformView).Ellipsize = TextUtils.TruncateAt.Start;
                    break;
                case LineBreakMode.TailTruncation:
                    ((TextView)handler.PlatformView).Ellipsize = TextUtils.TruncateAt.End;
                    break;
                case LineBreakMode.MiddleTruncation:
                    ((TextView)handler.PlatformView).Ellipsize = TextUtils.TruncateAt.Middle;
                    break;
                // Any other value leaves the current Ellipsize unchanged.
                default:
                    break;
            }
        }

        public static void MapEnableHtmlLinkClick(LabelHandler handler, ITextLabel entry)
        {
            // The MovementMethod check installs link handling once: a later true keeps the
            // existing method, and turning the property off does not remove it.
            if (entry.EnableHtmlLinkClick == true && ((TextView)handler.PlatformView).MovementMethod == null)
            {
                TorreviaOnTextViewClickMovementListener listener = new TorreviaOnTextViewClickMovementListener();
                // Casts entry to TextLabel to reach OnNavigate, which re-raises the click on the
                // label's own Navigate event.
                listener.Navigate += (object sender, ActionLoadEventArgs e) => { ((TextLabel)entry).OnNavigate(sender, e); };
                ((TextView)handler.PlatformView).MovementMethod = new TorreviaLinkMovementMethod(listener, Microsoft.Maui.ApplicationModel.Platform.CurrentActivity);
            }
        }
    }
    #region Event Handler 
    /// <summary>
    /// Relays results from the gesture listener. Link clicks go out through Navigate with this
    /// listener as sender; long clicks reach onLongClick, whose body is empty.
    /// </summary>
    public class TorreviaOnTextViewClickMovementListener
    {
        // Declare an event
        public event NavigateTo Navigate;

        public delegate void NavigateTo(object sender, ActionLoadEventArgs e);

        public void onLinkClicked(ActionLoadEventArgs e)
        {
            // Raise the event
            if (Navigate != null)
            {
                Navigate(this, e);
            }
        }
        public void onLongClick(string text)
        {

        }
    }
    #endregion
    #region TorreviaLinkMovementMethod

    /// <summary>
    /// Keeps the widget and buffer of the latest touch so the nested gesture listener can resolve
    /// the tapped link when the detector reports a gesture.
    /// </summary>
    public class TorreviaLinkMovementMethod : LinkMovementMethod
    {
        public TorreviaOnTextViewClickMovementListener mListener;
        public GestureDetector mGestureDetector;
        public TextView mWidget;
        public ISpannable mBuffer;
        public SimpleOnGestureListener gestureListener;


        public TorreviaLinkMovementMethod(TorreviaOnTextViewClickMovementListener listener, Context context)
        {

            mListener = listener;
            gestureListener = new SimpleOnGestureListener();
            gestureListener.mListener = mListener;
            mGestureDetector = new GestureDetector(context, gestureListener);
        }

        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            mWidget = widget;
            mBuffer = buffer;

            gestureListener.mWidget = widget;
            gestureListener.mBuffer = buffer;

            mGestureDetector.OnTouchEvent(e);
            // The detector's result is ignored, and false is returned for every event; the base
            // LinkMovementMethod touch handling is not called.
            return false;
        }

              public class SimpleOnGestureListener : GestureDetector.SimpleOnGestureListener
        {
            public TorreviaOnTextViewClickMovementListener mListener;
            public TextView mWidget;
            public ISpannable mBuffer;

            /// <summary>
            /// Reports every down as handled; only the detector's return value depends on this, and
            /// OnTouchEvent discards it.
            /// </summary>
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }

            public override void OnLongPress(MotionEvent e)
            {

                // Passes the whole buffer text to onLongClick, not only a link.
                string selectedText = mBuffer.ToString();

                if (mListener != null)
                {

                    mListener.onLongClick(selectedText);
                }
            }

            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                string linkText = getLinkText(mWidget, mBuffer, e);

                ActionLoadEventArgs args = new ActionLoadEventArgs();
                // Phone is tried before EmailAddress, and anything else counts as Web. A tap off
                // any link gives an empty string, which neither pattern matches, so it is raised
                // as a Web action with an empty value.
                if (Android.Util.Patterns.Phone.Matcher(linkText).Matches() == true)
                {
                    args.TypeOfAction = ActionType.Telefon;
                    // Phone and mail values are wrapped in ContactData with any tel: or mailto:
                    // text removed; web values stay a plain string.
                    args.ActionValue = new ContactData() { Telefon1 = linkText.Replace("tel:", "") };
                }
                else if (Android.Util.Patterns.EmailAddress.Matcher(linkText).Matches() == true)
                {
                    args.TypeOfAction = ActionType.Mail;
                    args.ActionValue = new ContactData() { EMail = linkText.Replace("mailto:", "") };
                }
                else
                {
                    args.TypeOfAction = ActionType.Web;
                    args.ActionValue = linkText;
                }

                if (mListener != null)
                {
                    mListener.onLinkClicked(args);
                }

                return false;
            }

            /// <summary>
            /// Maps the touch point to a character offset. Padding is subtracted and scroll added
            /// to move from view to layout coordinates: a tap at x 120 with 16 left padding and 30
            /// horizontal scroll gives 134.
            /// </summary>
            private string getLinkText(TextView widget, ISpannable buffer, MotionEvent e)
            {
                int x = (int)e.GetX();
                int y = (int)e.GetY();

                x -= widget.TotalPaddingLeft;
                y -= widget.TotalPaddingTop;

                x += widget.ScrollX;
                y += widget.ScrollY;

                Android.Text.Layout layout = widget.Layout;
                int line = layout.GetLineForVertical(y);
                int off = layout.GetOffsetForHorizontal(line, x);

                // GetSpans with equal start and end returns the clickable spans covering that
                // offset. If several overlap, the first one is used, and its text from span start
                // to span end is returned.
                Java.Lang.Object[] link = buffer.GetSpans(off, off, Java.Lang.Class.FromType(typeof(ClickableSpan)));
                if (link.Length != 0)
                {
                    ClickableSpan currentLink = (ClickableSpan)link[0];
                    return buffer.SubSequenceFormatted(buffer.GetSpanStart(currentLink), buffer.GetSpanEnd(currentLink)).ToString();
                }
                return "";
            }
        }
    }
    #endregion
}

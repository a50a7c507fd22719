/*
 * Models one location's capacity with its maximum, current use, status, a hex color and weekly
 * opening times (Times). Free, CapacityValue and the text and color bands are computed from Max
 * and Used on every read, so they need no separate update. The constructor creates
 * CapacityCommand. When the command runs with a capacity item as its parameter, it lists the
 * opening slots for each weekday and shows them in a dialog on the main thread. loadJsonData
 * ignores its source, so the properties have to be set directly by whoever creates the item.
 */
using QuaroRix.Helpers;
using QuaroRix.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Text.Json;
using System.Windows.Input;


namespace QuaroRix.Sql
{
    public class talberexCapacityItem : itemBase
    {
        private string _location;
        public string Location
        {
            get => _location;
            set => SetProperty(ref _location, value);
        }

        private int _max;
        public int Max
        {
            get => _max;
            set => SetProperty(ref _max, value);
        }

        private int _used;
        public int Used
        {
            get => _used;
            set => SetProperty(ref _used, value);
        }

        private string _status;
        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        private string _colorHex;
        public string ColorHex
        {
            get => _colorHex;
            set => SetProperty(ref _colorHex, value);
        }

        private Times _times;
        public Times Times
        {
            get => _times;
            set => SetProperty(ref _times, value);
        }

        /// <summary>
        /// Goes negative when Used exceeds Max.
        /// </summary>
        public int Free => Max - Used;

        /// <summary>
        /// When Max is zero or negative, the result is 0 instead of a division error, so such items
        /// count as low and green. Example: Used 35 and Max 50 give 0.7.
        /// </summary>
        public double CapacityValue =>
                Max <= 0 ? 0 : (double)Used / Max;

        public string CapacityText
        {
            get
            {
                var p = CapacityValue;
                // Both bounds are inclusive: 0.3 is "Niedrig", 0.7 is "Mittel", and anything above
                // 0.7 is "Hoch", including values over 1 when a location is overfull.
                if (p <= 0.3) return "Niedrig";
                if (p <= 0.7) return "Mittel";
                return "Hoch";
            }
        }

        public string CapacityTextFormatted => "Auslastung: " + CapacityText;

        /// <summary>
        /// Null when Times is null.
        /// </summary>
        public string OpenText => this.Times?.Now;

        public Microsoft.Maui.Graphics.Color OpenColor
        {
            get
            {
                try
                {
                    // A null ColorHex falls back to a green hex. If parsing throws, the catch
                    // returns Colors.Green, so the getter never throws.
                    return Microsoft.Maui.Graphics.Color.FromHex(ColorHex ?? "#00FF00");
                }
                catch
                {
                    return Colors.Green;
                }
            }
        }

        public ICommand ShortcutCommand
        {
            get;
        }

        public ICommand ToggleQrCodeImageColorCommand { get; }

        public IAsyncCommand<object> CapacityCommand
        {
            get;
        }

        public talberexCapacityItem()
        {
            // The action is static and works on the command parameter, not on this instance, so
            // bindings must pass the item as the parameter.
            CapacityCommand = new AsyncCommand<object>(CapacityCommandAction, null, null);
        }

        /// <summary>
        /// Uses the same thresholds as CapacityText so that the label and the color always agree.
        /// </summary>
        public Color CapacityColor
        {
            get
            {
                var p = CapacityValue;
                if (p <= 0.3) return Colors.Green;
                if (p <= 0.7) return Colors.Yellow;
                return Colors.Red;
            }
        }

        /// <summary>
        /// Any argument that is not a talberexCapacityItem, including null, ends at once with a
        /// completed task and shows nothing.
        /// </summary>
        private static System.Threading.Tasks.Task CapacityCommandAction(object arg)
        {
            var items = arg;

            if (items is not talberexCapacityItem capacity)
            {
                return System.Threading.Tasks.Task.CompletedTask;
            }

            // String zusammenbauen
            var sb = new System.Text.StringBuilder();

            // A missing Times and a week in which every day is empty both produce the single
            // "Keine Daten verfügbar" line.
            if (capacity.Times == null || IsEmptyBusinessWeekData(capacity.Times))
            {
                sb.AppendLine("Keine Daten verfügbar");
            }
            else
            {
                // Captures sb. A null day adds nothing, and each slot gets its own line, so a
                // Montag with two slots yields two "Montag: …" lines.
                void AppendDay(string day, string[] slots)
                {
                    if (slots == null) return;

                    foreach (var slot in slots)
                        sb.AppendLine($"{day}: {slot}");
                }

                // The week starts with Sunday; the output follows the order of these calls.
                AppendDay("Sonntag", capacity.Times.Sonntag);
                AppendDay("Montag", capacity.Times.Montag);
                AppendDay("Dienstag", capacity.Times.Dienstag);
                AppendDay("Mittwoch", capacity.Times.Mittwoch);
                AppendDay("Donnerstag", capacity.Times.Donnerstag);
                AppendDay("Freitag", capacity.Times.Freitag);
                AppendDay("Samstag", capacity.Times.Samstag);
            }


            // The dialog is posted to the UI thread. The returned task completes without waiting
            // for the dialog to close.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                App.GetMessageBoxDialog.Invoke("Öffnungszeiten", sb.ToString(), App.MessageBoxButtons.Ok, null);
            });


            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Expects a non-null Times, which the caller checks first. It returns true only when all
        /// seven days are null or have length zero.
        /// </summary>
        private static bool IsEmptyBusinessWeekData(Times t)
        {
            return (t.Sonntag == null || t.Sonntag.Length == 0)
                && (t.Montag == null || t.Montag.Length == 0)
                && (t.Dienstag == null || t.Dienstag.Length == 0)
                && (t.Mittwoch == null || t.Mittwoch.Length == 0)
                && (t.Donnerstag == null || t.Donnerstag.Length == 0)
                && (t.Freitag == null || t.Freitag.Length == 0)
                && (t.Samstag == null || t.Samstag.Length == 0);
        }



        protected override string getTitle()
        {
            return Location ?? string.Empty;
        }

        protected override string getSubTitle()
        {
            return Status ?? string.Empty;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Ignores the source and always reports success.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }
    }
}

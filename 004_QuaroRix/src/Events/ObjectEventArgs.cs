/*
 * Carries the object selected by a picker as an untyped value.
 */
using Syncfusion.Maui.Picker;

namespace QuaroRix.Events
{
    public class ObjectEventArgs : EventArgs
    {
		public object SelectedObject { get; set; }
    }
}

using QuaroRix.Events;
using QuaroRix.Helpers;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The choice sheet of a combo: one row per option with a check mark on the selected one.
    /// Tapping a row selects it alone and raises Tapped with the option.
    /// </summary>
    public class TorreviaComboFilter : ContentView
    {
        public delegate void ComboTapped(object sender, ObjectEventArgs e);
        public event ComboTapped Tapped;

        public TorreviaComboFilter(List<TorreviaFilterObj> objects)
        {
            var layout = new VerticalStackLayout();
            var rows = new List<TorreviaFilterObjGrid>();
            foreach (var obj in objects ?? new List<TorreviaFilterObj>())
            {
                var row = new TorreviaFilterObjGrid(obj);
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) =>
                {
                    foreach (var r in rows)
                        r.SetSelected(obj);
                    Tapped?.Invoke(this, new ObjectEventArgs { SelectedObject = obj });
                };
                row.GestureRecognizers.Add(tap);
                rows.Add(row);
                layout.Children.Add(row);
            }
            Content = layout;
        }
    }
}

using QuaroRix.Data;
using QuaroRix.Helpers;
using System.ComponentModel;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One tab of a tab strip and the items it shows: Name is the tab text, Template draws the items,
    /// Funktion or KachelId says what the tab stands for, IsOn marks the active tab.
    /// </summary>
    public class groupTabItem : RangeObservableCollection<itemBase>
    {
        private bool _IsOn;
        private Color _TextColor;
        private Color _EnableColor;

        public string Name { get; set; }
        public DataTemplate Template { get; set; }
        public Gem2GoHttpConnection.Gem2GoFunktion Funktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        public int KachelId { get; set; } = int.MinValue;
        /// <summary>Whether the list may be narrowed by the items' KategorieFilterItem.</summary>
        public bool CanFilter { get; set; }
        /// <summary>Whether an empty (filtered) list shows the "no entries" label.</summary>
        public bool ShowEmptyLabel { get; set; }
        /// <summary>Whether the tab is offered in the feed's header.</summary>
        public bool ShowInList { get; set; } = true;
        public int Reihung { get; set; }

        public bool IsOn { get => _IsOn; set { _IsOn = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsOn))); } }
        public Color TextColor { get => _TextColor; set { _TextColor = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextColor))); } }
        public Color EnableColor { get => _EnableColor; set { _EnableColor = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(EnableColor))); } }

        public groupTabItem(string name, DataTemplate template)
        {
            Name = name;
            Template = template;
        }

        public groupTabItem(string name, DataTemplate template, Gem2GoHttpConnection.Gem2GoFunktion funktion, bool canFilter = false, bool showEmptyLabel = false) : this(name, template)
        {
            Funktion = funktion;
            CanFilter = canFilter;
            ShowEmptyLabel = showEmptyLabel;
        }

        public groupTabItem(string name, DataTemplate template, int kachelId, bool showInList = true, int reihung = 0) : this(name, template)
        {
            KachelId = kachelId;
            ShowInList = showInList;
            Reihung = reihung;
        }
    }
}

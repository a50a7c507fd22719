using QuaroRix.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One expandable group of the explore menu: the menu group (or the worlds overview, IsWorld)
    /// with its tiles, which the collection holds only while the group is expanded.
    /// </summary>
    public class groupItemErkunden : RangeObservableCollection<itemBase>
    {
        private readonly List<menuItem> items;
        private bool _IsExpanded;

        public menuGroup Group { get; }
        public bool IsWorld { get; }
        public string Name => Group?.Bez;
        /// <summary>The group's icon glyph.</summary>
        public string Image => Group?.FontChar;
        public string Arrow => IsExpanded ? FontAwesome.FAChevronUp : FontAwesome.FAChevronDown;
        /// <summary>The separator above the group is shown only while the group is collapsed.</summary>
        public double Opacity => IsExpanded ? 0 : 1;

        public bool IsExpanded
        {
            get => _IsExpanded;
            set
            {
                if (_IsExpanded == value) { return; }
                _IsExpanded = value;
                Clear();
                if (value && items != null) { AddRange(items.Cast<itemBase>()); }
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpanded)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Arrow)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Opacity)));
            }
        }

        public groupItemErkunden(menuGroup group, List<menuItem> items, bool isExpanded, bool isWorld = false)
        {
            Group = group;
            IsWorld = isWorld;
            this.items = items;
            IsExpanded = isExpanded;
        }
    }
}

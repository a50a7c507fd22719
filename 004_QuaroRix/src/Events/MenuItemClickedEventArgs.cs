/*
 * Reports a clicked menu entry by its menu GUID, group order and tile function, with a detail view
 * attached.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Views;
using System.Runtime.CompilerServices;

namespace QuaroRix.Events
{
    public class MenuItemClickedEventArgs : EventArgs
    {
        public Guid MenuGuid { get; set; }
        public int MenuGroupReihung { get; set; }
        public Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion._undefined;

        /// <summary>
        /// Only code in the same assembly can set this.
        /// </summary>
        public talberexProfileDetailView DetailView { get; internal set; }
    }
}

/*
 * Holds a start-page group node. Name, LinkName and a Gem2GoFunktion are fixed in the constructor,
 * while callers set the background colour and the child items. The title is Name. loadJsonData
 * reports success for any source without reading it.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql
{
    public class groupItemStartseite : itemBase
    {
        public string Name { get; private set; }
        public string LinkName { get; private set; }
        public Gem2GoHttpConnection.Gem2GoFunktion funktion { get; private set; }

        /// <summary>
        /// Startseite-Group
        /// </summary>
        public groupItemStartseite(string Name, string LinkName, Gem2GoHttpConnection.Gem2GoFunktion funktion)
        {
            this.Name = Name;
            this.LinkName = LinkName;
            this.funktion = funktion;
        }

        public Color BackgroundColor { get; set; }

        /// <summary>
        /// This list is not initialised here, so it stays null until a caller assigns it.
        /// </summary>
        public List<itemBase> Items { get; set; }

        protected override string getTitle() { return Name; }

        protected override string getSubTitle() { return null; }

        protected override string getImage() { return null; }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }
    }
}

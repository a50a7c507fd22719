/*
 * An item with no title, subtitle, image or JSON mapping that carries only a visibility flag.
 * loadJsonData returns false for every source, so IsVisible changes only when set directly.
 */
using QuaroRix.Json;
using System.Dynamic;

namespace QuaroRix.Sql
{
    public class indicatorItem : itemBase
    {
        private bool _IsVisible;
        public bool IsVisible { get { return _IsVisible; } set { SetProperty(ref _IsVisible, value); } }

        protected override string getTitle()
        {
            return null;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return false;
        }
    }
}

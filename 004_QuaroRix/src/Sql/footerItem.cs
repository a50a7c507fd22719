/*
 * Holds one Text string that serves as the title, with no subtitle or image. Its JSON load sets
 * nothing and reports success for any source, so Text only changes by direct assignment.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class footerItem : itemBase
    {
        private string _Text;
        public string Text { get { return _Text; } set { SetProperty<string>(ref _Text, value); } }



        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return Text;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return null;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }


    }
}

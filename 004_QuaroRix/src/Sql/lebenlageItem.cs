/*
 * Turns a jsonLebenslageListItem into an item whose title is bez, with text as its body and icon
 * as its image; there is no subtitle.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql;

public class lebenlageItem : itemBase
{
    private string _bez;
    public string bez { get => _bez;  set => SetProperty(ref _bez, value); }

    private string _text;
    public string text { get => _text; set => SetProperty(ref _text, value); }

    private string _icon;
    public string icon { get => _icon; set => SetProperty(ref _icon, value); }

    protected override string getTitle()
    {
        return this.bez;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return this.icon;
    }

    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is jsonLebenslageListItem)
        {
            var gsItem = source as jsonLebenslageListItem;
            // List responses fill bez from the JSON bez field and single-item responses fill it
            // from titel, so the title works for both payload shapes; a null source or another
            // type makes the method return false.
            if (jsonIsList)
                this.bez = gsItem.bez;
            else
                this.bez = gsItem.titel;

            this.text = gsItem.text;
            this.icon = gsItem.icon;


            return true;
        }
        return false;
    }
}

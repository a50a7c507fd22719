/*
 * Maps a jsonLinkListItem onto a label and a URL, using the label as the title and offering no
 * subtitle or image.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql;

public class linkItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
    private string _Url;
    public string Url { get => _Url; set => SetProperty(ref _Url, value); }

    protected override string getTitle()
    {
        return this.Bezeichnung;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return null;
    }

    /// <summary>
    /// Only a jsonLinkListItem is accepted; anything else, including null, returns false with both
    /// properties untouched, and jsonIsList has no effect.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is jsonLinkListItem)
        {
            var gsItem = source as jsonLinkListItem;
            this.Bezeichnung = gsItem.bez;
            this.Url = gsItem.url;

            return true;
        }
        return false;
    }
}

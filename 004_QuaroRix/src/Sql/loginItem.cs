/*
 * Bindable holder for a user name, shown as the title and reduced to its first character by
 * UserNameLetter.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql;

public class loginItem : itemBase
{
    private string _UserName;
    public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }

    /// <summary>
    /// Returns an empty string for a null or empty name, which keeps Substring from throwing;
    /// "admin" yields "a".
    /// </summary>
    public string UserNameLetter
    {
        get
        {
            if (string.IsNullOrEmpty(this.UserName))
            {
                return "";
            }
            else
            {
                return this.UserName.Substring(0, 1);
            }
        }
    }

    protected override string getTitle()
    {
        return this.UserName;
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
    /// Copies nothing and returns true for any source, so UserName must be set directly.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        return true;
    }

}

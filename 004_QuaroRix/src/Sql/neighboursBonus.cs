/*
 * itemBase subclass with no fields of its own: title, subtitle and image are null, and
 * loadJsonData copies nothing yet always returns true.
 */
using SQLite;
using QuaroRix.Json;
using QuaroRix.Data;

namespace QuaroRix.Sql;

public class neighboursBonus : itemBase
{
    protected override string getImage()
    {
        return null;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getTitle()
    {
        return null;
    }

    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        return true;
    }
}

/*
 * Same shape as neighboursBonus: no fields of its own, a null title, subtitle and image, and a
 * loadJsonData that accepts any source and returns true.
 */
using SQLite;
using QuaroRix.Json;
using QuaroRix.Data;

namespace QuaroRix.Sql;

public class neighboursBonusGemeinde : itemBase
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

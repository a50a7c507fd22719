/*
 * Carries a single coordinate pair: loadJsonData copies latitude and longitude from a jsonLocation
 * into the inherited Latitude and Longitude properties, and title, subtitle and image are all
 * null.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql;

public class locationItem : itemBase
{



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
        if (source is jsonLocation)
        {
            var gsItem = source as jsonLocation;
            this.Latitude = gsItem.latitude;
            this.Longitude = gsItem.longitude;

            return true;
        }
        return false;
    }
}

/*
 * Holds an elevation result from a jsonElevation: an integer elevation, a resolution, and an
 * optional nested location built as a locationItem. Title, subtitle and image are all null.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql;

public class elevationItem : itemBase
{
    private int _Elevation;
    public int Elevation
    {
        get => _Elevation;
        set => SetProperty(ref _Elevation, value);
    }    
    private locationItem _Location;
    public locationItem Location
    {
        get => _Location;
        // Assigned directly without SetProperty, unlike the other two properties.
        set => _Location = value;
    }
    private double _Resolution;
    public double Resolution
    {
        get => _Resolution;
        set => SetProperty(ref _Resolution, value);
    }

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

    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        if (source is QuaroRix.Json.jsonElevation)
        {
            QuaroRix.Json.jsonElevation jbbl = source as QuaroRix.Json.jsonElevation;
            Elevation = jbbl.iElevation;
            Resolution = jbbl.dResolution;
            // Cleared first, so a source without a location leaves null. Otherwise a new
            // locationItem is loaded with this item's Gnr and the same list flag.
            Location = null;
            if(jbbl.location != null)
            {
                locationItem l = new locationItem();
                l.loadFromJson(Gnr, jsonIsList, jbbl.location);
                Location = l;
            }
            return true;
        }
        else
            return false;
    }
}

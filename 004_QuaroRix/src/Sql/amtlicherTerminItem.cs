/*
 * Holds an appointment entry: a name, HTML text, a place, an attached file's name, size, label and
 * extension, date and time strings, and a list of dates. loadJsonData fills it from a
 * Json.jsonAmtlicherTermin and fixes its type code Ot to "TERMIN". The base class reads title,
 * subtitle and dates through the overrides, and BeginnDate serves as both the list date and the
 * item date.
 */
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql;
public class amtlicherTerminItem : itemBase
{
    #region DataMembers

    string _Name;
    string _Text;            //html Content
    string _Ort;
    string _Datei;
    string _DateiSize;
    string _DateiBez;
    string _DateiExtension;
    string _Datum;
    string _Time;
    bool _ShowTime;
    DateTime _BeginnDate;
    List<Json.VeranstaltungDatum> _Dates;

    public string Name
    {
        get { return _Name; }
        set { SetProperty(ref _Name, value); }
    }

    public string Text
    {
        get { return _Text; }
        set { SetProperty(ref _Text, value); }
    }

    public string Ort
    {
        get { return _Ort; }
        set { SetProperty(ref _Ort, value); }
    }

    public string Datei
    {
        get { return _Datei; }
        set { SetProperty(ref _Datei, value); }
    }

    public string DateiSize
    {
        get { return _DateiSize; }
        set { SetProperty(ref _DateiSize, value); }
    }

    public string DateiBez
    {
        get { return _DateiBez; }
        set { SetProperty(ref _DateiBez, value); }
    }

    public string DateiExtension
    {
        get { return _DateiExtension; }
        set { SetProperty(ref _DateiExtension, value); }
    }

    public string Datum
    {
        get { return _Datum; }
        set { SetProperty(ref _Datum, value); }
    }

    public string Time
    {
        get { return _Time; }
        set { SetProperty(ref _Time, value); }
    }

    public bool ShowTime
    {
        get { return _ShowTime; }
        set { SetProperty(ref _ShowTime, value); }
    }

    /// <summary>
    /// Gibt an, ab wann die Veranstaltung stattfindet.
    /// </summary>
    public DateTime BeginnDate
    {
        get { return _BeginnDate; }
        set { SetProperty(ref _BeginnDate, value); }
    }

    public List<Json.VeranstaltungDatum> Dates
    {
        get { return _Dates; }
        set { SetProperty(ref _Dates, value); }
    }

    #endregion

    #region Methods

    protected override string getTitle()
    {
        return Name;
    }

    protected override string getSubTitle()
    {
        // An empty Time string is turned into null, so the subtitle is either null or non-empty
        // text.
        if (string.IsNullOrEmpty(Time))
        {
            return null;
        }
        return Time;
    }

    protected override string getImage()
    {
        return null;
    }

    /// <summary>
    /// Both date overrides return BeginnDate, and this one boxes it as object. An unset BeginnDate
    /// is DateTime.MinValue.
    /// </summary>
    protected override object getDateListViewDate()
    {
        return BeginnDate;
    }

    protected override DateTime getItemDate()
    {
        return BeginnDate;
    }

    /// <summary>
    /// Only a Json.jsonAmtlicherTermin is accepted; any other source returns false and changes
    /// nothing.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        // zunchst den Datacontract-Objekttyp ermitteln
        if (source is Json.jsonAmtlicherTermin)
        {
            // jetzt muss ich das noch casten, damit ich an die Datencontract-spezifischen Felder komme
            var d = source as Json.jsonAmtlicherTermin;
            // nun das itemBase-Objekt befüllen
            {
                // dieser Feedtyp wird im Folgenden immer als Termin geführt:
                Ot = "TERMIN";
                // hartcodierte Felder aus dem Data Contract
                Name = jsonIsList ? d.bez : d.name;
                // The list form takes the name from bez and the detail form from name. Only the
                // detail text gets Tools.QuelleHtml appended, and that call runs while Ot and Name
                // are already set but the fields below still hold their previous values.
                if (jsonIsList)
                {
                    Text = d.text;
                }
                else
                {
                    Text = d.text + Tools.QuelleHtml(this);
                }
                Ort = d.ort;
                Datei = d.datei;
                DateiBez = d.dateibez;
                DateiSize = d.dateisize;
                DateiExtension = d.dateiextension;
                ShowTime = d.showtime;
                Datum = d.datum;
                Time = d.time;
                // BeginnDate comes from the parsed dtBeginnDate rather than from the Datum and
                // Time strings, which are stored as they come.
                BeginnDate = d.dtBeginnDate;
                Dates = d.dates;

            }
            return true;
        }
        return false;
    }

    #endregion
}

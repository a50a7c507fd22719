/*
 * Holds a record with name, contact, address and location fields. loadJsonData fills it from a
 * jsonAbteilungListItem, and the base class reads it through the getTitle, getSubTitle, getAddress
 * and getImage overrides. Each property setter goes through SetProperty on its backing field.
 * Subtitle and address are one string, built once from street, house number, postcode and town and
 * then kept in _address.
 */
using QuaroRix.Json;
using System;

namespace QuaroRix.Sql;
public class abteilungItem : itemBase
{
    #region DataMembers
    string _Bezeichnung;                                        
    string _Foto;
    string _Onr;
    string _Text;
    string _Tel;
    string _Email;
    string _Zimmer;
    string _Strasse;
    string _HNr;
    string _Plz;
    string _Ort;
    string _Lat;
    string _Lng;
    string _Person;
    string _VorHtml;
    string _Amtsgebaeude;
    string _AmtsgebaeudeUe;
    /// <summary>
    /// _address caches the subtitle text. It stays null until the first getSubTitle call and is
    /// never reset here, so later changes to Strasse, HNr, Plz or Ort do not alter a value that is
    /// already built.
    /// </summary>
    string _address;

    public string Bezeichnung
    {
        get { return _Bezeichnung; }
        set { SetProperty(ref _Bezeichnung, value);                                         }
    }

    public string Foto
    {
        get { return _Foto; }
        set { SetProperty(ref _Foto, value);                                                }
    }

    public string Onr
    {
        get { return _Onr; }
        set { SetProperty(ref _Onr, value);                                                 }
    }
    public string Text
    {
        get { return _Text; }
        set { SetProperty(ref _Text, value);                                                }
    }
    public string Tel
    {
        get { return _Tel; }
        set { SetProperty(ref _Tel, value);                                                 }
    }
    public string Email
    {
        get { return _Email; }
        set { SetProperty(ref _Email, value);                                               }
    }
    public string Zimmer
    {
        get { return _Zimmer; }
        set { SetProperty(ref _Zimmer, value);                                              }
    }
    public string Strasse
    {
        get { return _Strasse; }
        set { SetProperty(ref _Strasse, value);                                             }
    }
    public string HNr
    {
        get { return _HNr; }
        set { SetProperty(ref _HNr, value);                                             }
    }

    public string Plz
    {
        get { return _Plz; }
        set { SetProperty(ref _Plz, value);                                                 }
    }
    public string Ort
    {
        get { return _Ort; }
        set { SetProperty(ref _Ort, value);                                                 }
    }
    public string Lat
    {
        get { return _Lat; }
        set { SetProperty(ref _Lat, value);                                                 }
    }
    public string Lng
    {
        get { return _Lng; }
        set { SetProperty(ref _Lng, value);                                                 }
    }
    public string Person
    {
        get { return _Person; }
        set { SetProperty(ref _Person, value);                                              }
    }
    
    public string VorHtml
    {
        get { return _VorHtml; }
        set { SetProperty(ref _VorHtml, value);                                             }
    }
    public string Amtsgebaeude
    {
        get { return _Amtsgebaeude; }
        set { SetProperty(ref _Amtsgebaeude, value);                                         }
    }
    public string AmtsgebaeudeUe
    {
        get { return _AmtsgebaeudeUe; }
        set { SetProperty(ref _AmtsgebaeudeUe, value);                                       }
    }

    #endregion
    #region Methods
    protected override string getTitle()
    {
        return Bezeichnung;
    }

    protected override string getSubTitle()
    {

        // The address is built only on the first call. An empty result is the empty string, not
        // null, so it is cached too and not rebuilt. Null parts concatenate as empty text in C#,
        // so null fields simply drop out, e.g. null Strasse and HNr give " ", which Trim turns
        // into "".
        if (_address == null)
        {
            var strasent = (Strasse + " " + HNr).Trim();
            if (!string.IsNullOrWhiteSpace(strasent))
            {
                // The comma is added only when a street part exists. Strasse "Hauptstr.", HNr "5",
                // Plz "4020" and Ort "Linz" give "Hauptstr. 5, 4020 Linz", while an empty street
                // gives just "4020 Linz".
                strasent += ", ";
            }
            var ortsent = (Plz + " " + Ort).Trim();
            _address = strasent + ortsent;
        }

        return _address;
    }
    protected override string getAddress()
    {
        return getSubTitle();
    }
   protected override string getImage()
    {
        return Foto;
    }



    /// <summary>
    /// Returns true and copies the mapped fields only when source is a jsonAbteilungListItem. For
    /// any other source it returns false and leaves the item unchanged. jsonIsList chooses between
    /// the plain list text and the detail text.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        // zuerst den Datacontract-Objekttyp ermitteln
        if (source is jsonAbteilungListItem)
        {
            // jetzt muss ich das noch casten, damit ich an die Datencontract-spezifischen Felder komme
            var d = source as jsonAbteilungListItem;
            // nun das itemBase-Objekt befüllen
            {
                // hartcodierte Felder aus dem Data Contract
                Bezeichnung =  d.bez ;
                Onr = d.onr;
                if (jsonIsList)
                {
                    Text = d.text;
                }
                else
                {
                    // Only the detail view gets the Tools.QuelleHtml output appended. It is called
                    // with this while only Bezeichnung and Onr have been taken from d, so any
                    // other field it reads still holds its previous value.
                    Text = d.text+ Tools.QuelleHtml(this);
                }



                Tel = d.tel;
                Email = d.email;
                Zimmer = d.zimmer;
                Strasse = d.strasse;
                HNr = d.hnr;
                Plz = d.plz;
                Ort = d.ort;
                Lat = d.lat;
                Lng = d.lng;
                // Latitude and Longitude come from separate fields of d, next to the string Lat
                // and Lng values, and both pairs are kept.
                Latitude= d.latitude;
                Longitude= d.longitude;
                Person = d.person;
                VorHtml = d.vorhtml;
                Amtsgebaeude = d.amtsgebaeude;
                AmtsgebaeudeUe = d.ueberschriftamtsgebaeude;
                if (jsonIsList)
                {

                    Foto =  d.foto;
                }
                else
                {
                    Foto = d.foto;
                }
            }

            return true;
        }
        return false;
    }

    #endregion
}

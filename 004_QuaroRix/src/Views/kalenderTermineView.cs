using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Events;
using QuaroRix.Texts;
using QuaroRix.Json;
using Syncfusion.Maui.Scheduler;

#if ANDROID || IOS || MACCATALYST || WINDOWS
using Syncfusion.Maui.ProgressBar;
#else
#endif


namespace QuaroRix.Views;

public class kalenderTermineView : MasterListView
{
    private Gem2GoHttpConnection connection;
    private busyIndicatorView busyView;
    private Gem2GoHttpConnection.Gem2GoFunktion funktion;
    private TorreviaFilterDate dateFilter;
    private List<itemBase> sqlItems;
    private bool hasSubtitle = true;

    public kalenderTermineView(busyIndicatorView busyView = null) : base(true, true, null, eListImageTyp.Standard)
    {

        this.busyView = busyView;

    }
    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return funktion;
    }
    protected override bool ListHasSubtitle()
    {
        return hasSubtitle;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        templates.connection = connection;
        templates.Clicked -= OnSwitchContent;
        templates.Clicked += OnSwitchContent;
        this.connection = connection;
        DateTime dtMonth = DateTime.Now;
        dtMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        var singleDay = false;
        if (data.SenderItem is not null)
        {
            if (data.SenderItem is kalenderItem kItem)
            {
                funktion = Gem2GoHttpConnection.Gem2GoFunktion.kalender;
                sqlItems = [];
                if (kItem.Dates is not null)
                {
                    foreach (VeranstaltungDatum datum in kItem.Dates)
                    {
                        var clone = new kalenderItem();
                        clone.bez = kItem.bez;
                        clone.text = kItem.text;
                        clone.onr = kItem.onr;
                        clone.onrgnr = kItem.onrgnr;
                        clone.showtime = kItem.showtime;
                        clone.time = kItem.time;
                        clone.foto = kItem.foto;
                        clone.FAColor = kItem.FAColor;
                        clone.FAColorDark = kItem.FAColorDark;
                        clone.FontChar = kItem.FontChar;
                        clone.FormattedDate = kItem.FormattedDate;
                        clone.Strasse = kItem.Strasse;
                        clone.Hnr = kItem.Hnr;
                        clone.Ort = kItem.Ort;
                        clone.Plz = kItem.Plz;
                        clone.typtext = kItem.typtext;
                        clone.typbez = kItem.typbez;
                        clone.objektlink = kItem.objektlink;
                        clone.objekttyp = kItem.objekttyp;
                        clone.typid = kItem.typid;
                        clone.FontBackgroundColor = kItem.FontBackgroundColor;
                        if (clone.FontBackgroundColor != Microsoft.Maui.Graphics.Colors.Transparent)
                        {
                            clone.Color = clone.FontBackgroundColor;
                        }

                        clone.BeginnDate = datum.dtVon;
                        if (clone.showtime == true)
                        {
                            if (datum.isGanztaegig == true)
                            {
                                clone.time = AppResourceTexts.lblAllDay.TrimStart([',', ' ']);
                            }
                            else
                            {
                                if (datum.dtBis.Hour == 23 && datum.dtBis.Minute == 59 && datum.dtBis.Second == 59)
                                {
                                    clone.time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), datum.dtVon.ToString("HH:mm"));
                                }
                                else
                                {
                                    clone.time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), string.Format("{0} - {1}", datum.dtVon.ToString("HH:mm"), datum.dtBis.ToString("HH:mm")));
                                }
                            }
                        }
                        sqlItems.Add(clone);
                        if (!singleDay)
                        {
                            dtMonth = new DateTime(datum.dtVon.Date.Year, datum.dtVon.Date.Month, 1);
                            singleDay = true;
                        }
                    }
                }
            }
            else if (data.SenderItem is veranstaltungItem vItem)
            {
                funktion = Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung;
                sqlItems = [];
                if (vItem.Dates is not null)
                {
                    foreach (VeranstaltungDatum datum in vItem.Dates)
                    {
                        var clone = new veranstaltungItem();
                        clone.Bezeichnung = vItem.Bezeichnung;
                        clone.Text = vItem.Text;
                        clone.onr = vItem.onr;
                        clone.onrgnr = vItem.onrgnr;
                        clone.ShowTime = vItem.ShowTime;
                        clone.Time = vItem.Time;
                        clone.Foto = vItem.Foto;
                        clone.FormattedDate = vItem.FormattedDate;
                        clone.AdrStrasse = vItem.AdrStrasse;
                        clone.AdrhNr = vItem.AdrhNr;
                        clone.AdrOrt = vItem.AdrOrt;
                        clone.AdrPlz = vItem.AdrPlz;
                        clone.Color = vItem.Color;
                        clone.BeginnDate = datum.dtVon;
                        var interesse = vItem.vereinsInteresseItem;
                        clone.vereinsInteresseItem = interesse is null ? null : new vereinsInteresseItem() { onr = interesse.onr, onrgnr = interesse.onrgnr, Gnr = interesse.Gnr,
                            Bezeichnung = interesse.Bezeichnung, Members = interesse.Members, HasInteresse = interesse.HasInteresse, VeranstaltungsCount = interesse.VeranstaltungsCount,
                            NewsCount = interesse.NewsCount, GelbeseiteName = interesse.GelbeseiteName };
                        if (clone.ShowTime == true)
                        {
                            if (datum.isGanztaegig == true)
                            {
                                clone.Time = AppResourceTexts.lblAllDay.TrimStart([',', ' ']);
                            }
                            else
                            {
                                if (datum.dtBis.Hour == 23 && datum.dtBis.Minute == 59 && datum.dtBis.Second == 59)
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), datum.dtVon.ToString("HH:mm"));
                                }
                                else
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), string.Format("{0} - {1}", datum.dtVon.ToString("HH:mm"), datum.dtBis.ToString("HH:mm")));
                                }
                            }
                        }
                        sqlItems.Add(clone);
                        if (!singleDay)
                        {
                            dtMonth = new DateTime(datum.dtVon.Date.Year, datum.dtVon.Date.Month, 1);
                            singleDay = true;
                        }
                        if (clone.vereinsInteresseItem is not null)
                        {
                            clone.vereinsInteresseItem.Datum = clone.BeginnDate.ToString();
                        }
                    }
                }
            }
            else if (data.SenderItem is eventmarktItem eItem)
            {
                funktion = Gem2GoHttpConnection.Gem2GoFunktion.eventmarkt;
                sqlItems = [];
                if (eItem.Dates is not null)
                {
                    foreach (VeranstaltungDatum datum in eItem.Dates)
                    {
                        var clone = new eventmarktItem();
                        clone.Bezeichnung = eItem.Bezeichnung;
                        clone.Text = eItem.Text;
                        clone.onr = eItem.onr;
                        clone.onrgnr = eItem.onrgnr;
                        clone.ShowTime = eItem.ShowTime;
                        clone.Time = eItem.Time;
                        clone.Foto = eItem.Foto;
                        clone.FormattedDate = eItem.FormattedDate;
                        clone.AdrStrasse = eItem.AdrStrasse;
                        clone.AdrhNr = eItem.AdrhNr;
                        clone.AdrOrt = eItem.AdrOrt;
                        clone.AdrPlz = eItem.AdrPlz;
                        clone.Color = eItem.Color;
                        clone.BeginnDate = datum.dtVon;
                        if (clone.ShowTime == true)
                        {
                            if (datum.isGanztaegig == true)
                            {
                                clone.Time = AppResourceTexts.lblAllDay.TrimStart([',', ' ']);
                            }
                            else
                            {
                                if (datum.dtBis.Hour == 23 && datum.dtBis.Minute == 59 && datum.dtBis.Second == 59)
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), datum.dtVon.ToString("HH:mm"));
                                }
                                else
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), string.Format("{0} - {1}", datum.dtVon.ToString("HH:mm"), datum.dtBis.ToString("HH:mm")));
                                }
                            }
                        }
                        sqlItems.Add(clone);
                        if (!singleDay)
                        {
                            dtMonth = new DateTime(datum.dtVon.Date.Year, datum.dtVon.Date.Month, 1);
                            singleDay = true;
                        }
                    }
                }
            }
            else if (data.SenderItem is amtlicherTerminItem aItem)
            {
                funktion = Gem2GoHttpConnection.Gem2GoFunktion.amtlichertermin;
                sqlItems = [];
                if (aItem.Dates is not null)
                {
                    foreach (VeranstaltungDatum datum in aItem.Dates)
                    {
                        var clone = new amtlicherTerminItem();
                        clone.Name = aItem.Name;
                        clone.Text = aItem.Text;
                        clone.onr = aItem.onr;
                        clone.onrgnr = aItem.onrgnr;
                        clone.ShowTime = aItem.ShowTime;
                        clone.Time = aItem.Time;
                        clone.FormattedDate = aItem.FormattedDate;
                        clone.Color = aItem.Color;
                        clone.BeginnDate = datum.dtVon;
                        if (clone.ShowTime == true)
                        {
                            if (datum.isGanztaegig == true)
                            {
                                clone.Time = AppResourceTexts.lblAllDay.TrimStart([',', ' ']);
                            }
                            else
                            {
                                if (datum.dtBis.Hour == 23 && datum.dtBis.Minute == 59 && datum.dtBis.Second == 59)
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), datum.dtVon.ToString("HH:mm"));
                                }
                                else
                                {
                                    clone.Time = string.Format(AppResourceTexts.lblTimeFrom.TrimStart([',', ' ']), string.Format("{0} - {1}", datum.dtVon.ToString("HH:mm"), datum.dtBis.ToString("HH:mm")));
                                }
                            }
                        }
                        sqlItems.Add(clone);
                        if (!singleDay)
                        {
                            dtMonth = new DateTime(datum.dtVon.Date.Year, datum.dtVon.Date.Month, 1);
                            singleDay = true;
                        }
                    }
                }
            }
        }

        if (sqlItems is not null)
        {
            if (LayoutDimensions.Instance.isKioskLandscape)
            {
                dateFilter = new TorreviaFilterDate(AppResourceTexts.lblDatumVon, AppResourceTexts.lblDatumWaehlen);
                dateFilter.SelectionChanged += (s, e) =>
                    {
                        selectedFilterDate = e.SelectedObject as DateTime?;
                        if (monthPicker is not null)
                        {
                            if (selectedFilterDate.HasValue)
                            {
                                monthPicker.SetStartDate(new DateTime(selectedFilterDate.Value.Year, selectedFilterDate.Value.Month, 1));
                            }
                            else
                            {
                                monthPicker.SetStartDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
                            }
                        }
                        FilterList();
                    };
                filters.Add(dateFilter);
            }
            OriginalList.Clear();
            OriginalList.AddRange(sqlItems);
            MainThread.BeginInvokeOnMainThread(() =>
                {
                    calendar.MinimumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1);
                    calendar.MaximumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1).AddMonths(1).AddMinutes(-1);
                    monthPicker.SetStartDate(dtMonth);
                    FilterList();
                });




        }
    }
    protected override Microsoft.Maui.Controls.DataTemplate GetTemplate()
    {
        return templates.BasicListTemplate(true, true, true,true, true, true, true);
    }
    public override mapViewData getOnMapClickData()
    {
        mapViewData data = new mapViewData();
        data.Pins = [];
        if (funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung)
        {
            foreach (veranstaltungItem va in Items)
            {
                if (va is not null)
                {
                    if (!double.IsNaN(va.Latitude) && !double.IsNaN(va.Longitude))
                    {
                        if (!data.Pins.Any(a => a.OnrGnr.Contains(va.onrAsInt + "-" + va.onrGnrAsInt)))
                        {
                            data.Pins.Add(new mapViewDataPin()
                            {
                                Onr = va.onrAsInt,
                                Gnr = va.onrGnrAsInt,
                                Latitude = va.Latitude,
                                Longitude = va.Longitude,
                                PinTitle = va.Title,
                                PinFoto = va.Foto,
                                PinIcon = va.mapIcon,
                                PinIconDesc = va.mapIconDesc,
                                ClickInfo = va.Text,
                                ClickActionData = new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung, SourceItemData = va, Target = LoadContentEventArgs.SwitchTarget.GenericView }
                            });
                        }
                    }
                }
            }
        }
        return data;
    }

}

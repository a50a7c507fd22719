/*
 * Shows one office-hours record: it fetches the entry selected by DetailOnr and DetailOnrGnr and
 * maps the first JSON item into a sprechzeitenItem. It then renders a title header, an expandable
 * HTML block with the general times, and one contact block per listed person, optionally preceded
 * by a heading label. Sections whose data is empty or missing are skipped.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
	public class sprechzeitenDetailView : MasterDetailView
	{
		private sprechzeitenItem itemData { get; set; }
		public sprechzeitenDetailView() : base(false, null, true, false)
		{
		}

		protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
		{
			// Blocks on .Result; only the first returned entry is used, and a null or empty list
			// leaves the page empty.
			var itemListData = connection.getDataList<jsonsprechzeiten>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), 
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
			if (itemListData != null && itemListData.Count > 0)
			{
				itemData = new sprechzeitenItem();
				itemData.loadFromJson(connection.Gnr, false, itemListData[0]);

                LoadStartElements(itemData.Image, itemData.Title);
                
                if (!string.IsNullOrEmpty(itemData.zeiten))
                {
                    // Uses headerzeiten as the expander title when it is non-empty, otherwise
                    // lblNotdienstZeiten; the expander body is the zeiten HTML.
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, !string.IsNullOrEmpty(itemData.headerzeiten) ? itemData.headerzeiten : AppResourceTexts.lblNotdienstZeiten,
                        itemData.zeiten, false);
                }

                if (itemData.personen != null && itemData.personen.Count > 0)
                {
                    // The heading label is added only when sprechtageheader is set, and only if at
                    // least one person exists.
                    if (!string.IsNullOrEmpty(itemData.sprechtageheader))
                    {
                        var headerLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                        headerLabel.Text = itemData.sprechtageheader;
                        // The alt text appends the localized word for heading to the visible text.
                        headerLabel.AltText = headerLabel.Text + " " + AppResourceTexts.lblUeberschrift;
                        addContainer(ContainerType.Content, headerLabel);
                    }
                    foreach (Personal person in itemData.personen)
                    {
                        // Each person fills both Bezeichnung and Header with the name, and
                        // supplies the phone number and the times as HTML.
                        addContactBlock(new ContactBlockData 
                        {   Bezeichnung = person.name, 
                            Header = person.name, 
                            Telefon1=person.tel,
                            HtmlText=person.zeiten
                        }, ContactBlockVerwendung.Kontakt);
                    }
                }
            }
        }

	}
}

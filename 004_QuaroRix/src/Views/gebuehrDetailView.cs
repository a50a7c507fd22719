/*
 * Builds the detail page for one fee entry. loadDetailData fetches the entry by its detail number
 * and group number, fills a gebuehrItem from the first JSON result, then adds in order an optional
 * file action, the header, the actions grid, price blocks for the exclusive and inclusive amounts,
 * the HTML text and a tab of related persons. Taps in the persons tab reach the two-argument
 * DoSwitchContent through the templates' Clicked event. That method passes only personItem taps on
 * to the three-argument overload, which opens a generic view for the person.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

using System.Collections.Specialized;
    using System.Runtime;
using QuaroRix.Texts;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.BelraZo;
using QuaroRix.Json;

namespace QuaroRix.Views
{
    public class gebuehrDetailView : MasterDetailView
    {
        private TextLabel lbl;
        /// <summary>
        /// Holds the entry loaded by loadDetailData; it stays null until a request returns at least
        /// one item.
        /// </summary>
        private gebuehrItem itemData { get; set; }
        public gebuehrDetailView() : base(false, null, true, false)
        {
        }
      
        /// <summary>
        /// Always reports that this detail page can be shared.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Only tapped-item events lead anywhere: the tapped item becomes the source of a generic
        /// view opened for fnkt, carrying the current tile position from the loader data.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item
                });
            }
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Compares the exact runtime type, so only taps on personItem objects, not on
            // subclasses, open a view, and they always open with the person function.
            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs && ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item.GetType() == typeof(personItem))
            {
                DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.person);
            }
        }
        /// <summary>
        /// Waits synchronously on the request, sending the detail number and group number as query
        /// pairs; with a null or empty result nothing is added to the page.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {

          // Get add data
          List<jsonGebuehrListItem> jsonItems = connection.getDataList<jsonGebuehrListItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
            }).Result;

          if (jsonItems != null && jsonItems.Count > 0)
          {
            // Get detaildata from IRestResult and add to ScrollView
                itemData = new gebuehrItem();
                // Only the first returned item is used, loaded with false as the second argument,
                // whereas the list view passes true for the same JSON type.
                itemData.loadFromJson(connection.Gnr, false, jsonItems[0]);

                // The file action is added only when a file URL is present, and it must come
                // before LoadStartElements because the header's line wrap depends on whether any
                // action bar item exists.
                if (!string.IsNullOrEmpty(itemData.datei))
                {
                    addActionBarItem(ActionType.File, new FileData()
                    {
                        FileUrl = itemData.datei,
                        FileSize = itemData.dateisize,
                        FileBez = itemData.dateibez,
                        FileExtension = itemData.dateiExtension,
                        SenderItem = itemData,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gebuehr
                    }, AppResourceTexts.lblFile);
                }

            LoadStartElements(itemData.Image, itemData.Title, headerSubTitleLineWrap: !hasActionBarItems());

            addActionsGrid(false);

            if (!string.IsNullOrEmpty(itemData.euroexclusive))
            {
              // With shownachkomma set, "12" becomes "12,00 €" while "12,50" stays "12,50 €";
              // without it the value gets only " €", and a non-empty supplement is appended after
              // a space.
              string euroText = "";
              if (itemData.shownachkomma)
              {
                if (itemData.euroexclusive.Split(',').Length == 1) // fall back, if shownachkomma = true and , is in the text
                  euroText += itemData.euroexclusive + ",00 €";
                else
                  euroText += itemData.euroexclusive + " €";
              }
              else
                euroText += itemData.euroexclusive + " €";
              if (itemData.zusatzeuroexcl != "")
                euroText += " " + itemData.zusatzeuroexcl;
              
              addContainerExpanderWebView(MasterDetailView.ContainerType.Content, 
                FontAwesome.FACircleEuro,
                itemData.euroexclusiveText,
                euroText);
            }
            // The inclusive amount follows the same formatting rules, with its own label and
            // supplement.
            if (!string.IsNullOrEmpty(itemData.euroinclusive))
            {
              string euroText = "";
              if (itemData.shownachkomma)
              {
                if (itemData.euroinclusive.Split(',').Length == 1) // fall back, if shownachkomma = true and , is in the text
                  euroText += itemData.euroinclusive + ",00 €";
                else
                  euroText += itemData.euroinclusive + " €";
              }
              else
                euroText += itemData.euroinclusive + " €";
              if (itemData.zusatzeuroincl != "")
                euroText += " " + itemData.zusatzeuroincl;
              addContainerExpanderWebView(MasterDetailView.ContainerType.Content,
                FontAwesome.FACircleEuro,
                itemData.euroinclusiveText,
                euroText);
            }

            // The free text is rendered as HTML in a full-width web view.
            if (!string.IsNullOrEmpty(itemData.text))
            {
              TorreviaWebView fullWidthWebView = new TorreviaWebView();
              fullWidthWebView.HtmlBodyContent = itemData.text;
              addContainer(ContainerType.FullWidth, fullWidthWebView);
            }

            // Tabs are collected first so that the tab view is created only when at least one tab
            // exists.
            List<groupTabItem> fullwidthTabList = new List<groupTabItem>();
            TorreviaTemplates templates = new TorreviaTemplates();
            templates.Clicked += DoSwitchContent;

            // add personen
            if (itemData.personen != null && itemData.personen.Count > 0)
            {
                    // The persons tab uses the basic template whose Clicked event is wired above,
                    // so taps there go through DoSwitchContent.
                    groupTabItem itmPersonen = new groupTabItem(AppResourceTexts.lblMitarbeiter, templates.BasicTemplate(true, true));
                    itmPersonen.AddRange(itemData.personen, NotifyCollectionChangedAction.Add);
              fullwidthTabList.Add(itmPersonen);
            }

            // add fullwidth container
            if (fullwidthTabList.Any())
            {
              TorreviaTabView fullWidthTabView = new TorreviaTabView(fullwidthTabList);        
              addContainer(ContainerType.FullWidth, fullWidthTabView);            
            }
          }
        }
    }
}

/*
 * Lists feed entries whose type is "NEWSADOO". They come from the cached Tools.feedItems, or from
 * the feedlist API when the cache has none and the instance has no app. Each entry gets the tile
 * id and its bookmark state, is appended to OriginalList, and is copied into Items on the main
 * thread. Tapping an entry with an external link opens that link in htmlView and reports a
 * Newsadoo click.
 */
using QuaroRix;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Templates;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Linq;
using static QuaroRix.Views.MasterListView;

namespace QuaroRix.Views;

public class newsadooListView : MasterListView
{
    List<feedItem> newsItems;
    Gem2GoHttpConnection connection;
    ListTemplateSelector templateSelector;

    public newsadooListView() : base(true, true)
    {
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    protected override bool ListHasSubtitle()
    {
        return true;
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.htmlView;
    }

    /// <summary>
    /// The Clicked handler is attached on every call of this method.
    /// </summary>
    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        templates.connection = connection;
        templates.Clicked += (s, e) => DoSwitchContent(s, e);
        this.connection = connection;


        List<feedItem> tmpFeedItems = new List<feedItem>();

        tmpFeedItems = Tools.feedItems.Where(w => w.Ot == "NEWSADOO").ToList();

        if (!Tools.instanceConfig.HasApp)
        {
            // The API is asked only when the cache holds no NEWSADOO entries, so cached entries
            // are never mixed with fetched ones.
            if (!tmpFeedItems.Any())
            {
                // von API: feed
                List<jsonFeed> tmpJsonFeedItems =
                        connection.getDataList<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feedlist.ToString()).Result;

                if (tmpJsonFeedItems != null)
                {
                    if (tmpJsonFeedItems.Any(a => a.ot == "NEWSADOO"))
                    {
                        foreach (var jsonFeedItem in tmpJsonFeedItems.Where(w => w.ot == "NEWSADOO"))
                        {
                            feedItem tmpItem = new feedItem(connection);
                            tmpItem.loadFromJson(connection.Gnr, true, jsonFeedItem);

                            tmpFeedItems.Add(tmpItem);
                        }
                    }
                }
            }
        }

        if (tmpFeedItems != null && tmpFeedItems.Any())
        {
            foreach (var item in tmpFeedItems)
            {
                item.Kid = data.KachelId;
                // An entry counts as bookmarked only when both its object number and its group
                // number match a bookmark.
                item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == item.onrAsInt && a.onrGnrAsInt == item.onrGnrAsInt);
            }

            OriginalList.AddRange(tmpFeedItems);
            // OriginalList is filled right away, while Items is updated on the main thread.
            MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList));
        }

        // The Newsadoo function is tracked on every load, even when the list is empty.
        Tools.TrackNewsadooExtraFunktion(true);
    }

    /// <summary>
    /// Only tap events whose item is exactly a feedItem with an external link lead to navigation.
    /// Other tapped items do nothing, and non-tap events go to the base class.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
        {
            Object i = ((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item;

            if (i.GetType() == typeof(feedItem))
            {
                feedItem feedItem = (feedItem)i;

                if (!String.IsNullOrEmpty(feedItem.ExternalLink))
                {
                    i = new htmlLinkItem
                    {
                        Url = feedItem.ExternalLink
                    };

                    if (feedItem.Ot == "NEWSADOO")
                    {
                        // The click is reported only for NEWSADOO entries, before the switch.
                        Tools.TrackNewsadooAction(feedItem.onrAsInt, feedItem.NewsadooObjType, NewsadooTracking.NewsadooAction.click, feedItem.ExternalLink);
                    }

                    base.OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView,
                        SourceItemData = (itemBase)i,
                        SenderItem = (itemBase)i
                    });

                    return;
                }
            }
        }
        else
        {
            base.OnSwitchContent(sender, e);
        }
    }

    protected override Microsoft.Maui.Controls.DataTemplate GetTemplate()
    {
        // Marks the shared templates as used in a list before requesting the landscape feed
        // template.
        templates.usedInList = true;
        return templates.LandscapeTemplateFeed(false, true);
    }
}

/*
 * Builds a photo credits list grouped by community. The communities are either the single kiosk
 * community or the known communities that are also saved as favorites, most recently used first.
 * One request fetches photos for all of these communities at once. Each response entry becomes one
 * group named after its community, and repeated photo values inside a group are dropped. The
 * groups are flattened into Items, and the GroupText grouping set in the constructor shows them
 * per community again.
 */
using DevExpress.Maui.CollectionView;
using DevExpress.Maui.Core;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    public class bildnachweisListView : MasterListView
    {
        public bildnachweisListView()
            : base(false, false)
        {
            // Grouping uses the GroupText field of each item, one group per distinct value.
            collectionViewList.GroupDescription = new GroupDescription()
            {
                FieldName = "GroupText",
                GroupInterval = DataGroupInterval.Value
            };
        }

        protected override bool ListHasSubtitle() => true;
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction() => Gem2GoHttpConnection.Gem2GoFunktion.bildnachweislist;

        /// <summary>
        /// A tap on a photo entry opens the fullscreen photo view with a new gallery item that
        /// carries only that photo; taps on other item types do nothing.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (((ItemTappedEventArgs)e).Item is fotoinfoItem fotoInfo)
            {
                OnSwitchContent(sender, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.FullscreenFotoView,
                    SourceItemData = new fotogalerieItem
                    {
                        Foto = fotoInfo.foto
                    }
                });
            }
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            List<itemBase> fotoItems;

            List<gemeindeFavorite> gemeinden = new List<gemeindeFavorite>();

            // In kiosk mode only the configured instance community is queried, and favorites are
            // ignored.
            if (App.KioskGnr > 0)
            {
                gemeinden.Add(new gemeindeFavorite
                {
                    Gnr = Tools.instanceConfig.Gnr,
                    Name = Tools.instanceConfig.MobileName,
                    HasApp = Tools.instanceConfig.HasApp
                });
            }
            else
            {
                if (Tools.gemeinden is var lGemeinden && lGemeinden != null && lGemeinden.Any())
                {
                    // The inner join keeps only communities that also appear in the saved
                    // favorites, and takes LastUsed from the favorite record.
                    var joinQuery = lGemeinden.Join(
                        SqlDatabase.gemeindeFavoriteGetList(),
                        gmd => gmd.Gnr,
                        fav => fav.Gnr,
                        (gmd, fav) => new gemeindeFavorite
                        {
                            Gnr = gmd.Gnr,
                            Name = gmd.Name,
                            LastUsed = fav.LastUsed
                        });
                    gemeinden = joinQuery?.OrderByDescending(x => x.LastUsed).ToList() ?? [];
                }
            }

            if (gemeinden != null && gemeinden.Any())
            {
                // The community numbers are sent as one comma-separated parameter, so 101 and 205
                // become "101,205".
                if (connection.getDataList<jsonGemeindeFotos>(data.Funktion.ToString(), new KeyValuePair<string, string>("gnrs", string.Join(",", gemeinden.Select(s => s.Gnr).ToArray()))).Result is var JsonGemeindeFotosList && JsonGemeindeFotosList != null)
                {
                    List<groupItem> fotoGroupList = new List<groupItem>();
                    if (JsonGemeindeFotosList.Any(a => a.fotos != null && a.fotos.Any()))
                    {
                        foreach (var jsonGemeindeFotos in JsonGemeindeFotosList)
                        {
                            var item = new gemeindefotoItem();
                            // Entries whose number matches none of the requested communities get
                            // no group.
                            item.loadFromJson(connection.Gnr, true, jsonGemeindeFotos);
                            if (item.fotos != null && gemeinden.Where(w => w.Gnr == item.onrGnrAsInt).FirstOrDefault() is var gemeinde && gemeinde != null)
                            {
                                item.bez = gemeinden.Where(w => w.Gnr == item.onrGnrAsInt).FirstOrDefault().Name;
                                var grp = new groupItem(item.bez);
                                // Duplicates are found by comparing the photo value within this
                                // one community only; the same photo can still appear under two
                                // communities. Each photo gets the group name, including
                                // duplicates that are then skipped.
                                List<string> dubFotos = new List<string>();
                                foreach (var foto in item.fotos)
                                {
                                    foto.groupbez = item.bez;
                                    if (!dubFotos.Any(a => a.Equals(foto.foto)))
                                    {
                                        dubFotos.Add(foto.foto);
                                        grp.Add(foto);
                                    }
                                }
                                if (grp.Any())
                                {
                                    fotoGroupList.Add(grp);
                                }
                            }
                        }
                    }

                    // Groups are flattened into one list of photos, and Items are added on the
                    // main thread.
                    if (fotoGroupList.Any())
                    {
                        fotoItems = fotoGroupList.SelectMany(g => g).ToList();

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            Items.AddRange(fotoItems, NotifyCollectionChangedAction.Add);
                        });

                    }
                }
            }
        }
    }
}

/*
 * Builds UI pieces for a partial templates class: a list-cell template that shows a member's
 * initials in a circle with an optional status badge, and a bottom sheet of actions for feed-like
 * items. Tapping a member cell builds a name and remark layout and raises OnTapped with it as
 * bottom-sheet content. GetListBottomSheet first turns any itemBase into a feedItem through
 * GetActionItem, then GetFeedBottomSheet adds bookmark, share, author, quick link, reminder and
 * report entries and raises OnTapped with the finished container. Several handlers raise an empty
 * LoadBottomInfoSheetEventArgs before raising a content event or a follow-up sheet.
 */
using Microsoft.Maui.Layouts;
using Android;
using QuaroRix.BelraZo;
using HorizontalStackLayout = Microsoft.Maui.Controls.HorizontalStackLayout;
using ListView = Microsoft.Maui.Controls.ListView;
using Image = Microsoft.Maui.Controls.Image;

namespace QuaroRix.Templates
{
	public partial class TorreviaTemplates
	{
		#region Vereinsmanager Mitglieder Liste
		/// <summary>
		/// The badge is always built and bound, and ShowBadge only decides whether it is added to
		/// the layout. Each call returns a new DataTemplate, and its factory builds a separate
		/// element tree for every cell.
		/// </summary>
		public DataTemplate VereinsmanagerMitgliederTemplate(bool ShowBadge = true)
		{
			return new DataTemplate(() =>
			{
				VerticalStackLayout boxContainer = new VerticalStackLayout()
				{
					Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
				};
				// Binding through ThemeColor.Instance instead of assigning a colour lets the
				// background follow theme changes after the cell is created.
				boxContainer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

				// An AbsoluteLayout is used so the badge can sit over the circle at a proportional
				// position instead of beside it.
				AbsoluteLayout baseContainerLayout = new AbsoluteLayout();

				SelveRo nonePicCircle = new SelveRo();
				nonePicCircle.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));
				// borderSize is the radius, so the circle measures 60 by 60 with a radius of 30.
				float borderSize = 30;
				nonePicCircle.Radius = borderSize;
				nonePicCircle.WidthRequest = nonePicCircle.HeightRequest = borderSize * 2;
				nonePicCircle.Thickness = 1;
				
				TapGestureRecognizer tapLink = new TapGestureRecognizer();
				// Binding to "." passes the cell's whole binding context, so the Tapped handler
				// receives the data item itself as e.Parameter.
				tapLink.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				tapLink.Tapped += (s, e) =>
				{
					// The type is compared exactly, so subclasses and any other item type are
					// ignored and the tap does nothing.
					if (e.Parameter != null && e.Parameter.GetType() == typeof(Sql.veranstaltungAnmeldungItem))
					{
						Sql.veranstaltungAnmeldungItem item = (Sql.veranstaltungAnmeldungItem)e.Parameter;

						StackLayout layout = new StackLayout
						{
							Padding = new Thickness(0, LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.0125)
						};

						Grid gridName = new Grid()
						{
							ColumnDefinitions = new ColumnDefinitionCollection()
							{
								new ColumnDefinition() { Width = GridLength.Star },
								new ColumnDefinition() { Width = GridLength.Star }
							}
						};
						// The bottom padding of 1.25 percent of the scaled container height
						// separates the name row from the remark line.
						gridName.Padding = new Thickness(0, 0, 0, LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.0125);

						TextLabel labelVorname = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
						TextLabel labelNachame = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
						TextLabel labelAnmerkung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
						
						labelVorname.Text = Texts.AppResourceTexts.frmVorname + ": " + item.Vorname;
						labelNachame.Text = Texts.AppResourceTexts.frmNachname + ": " + item.Nachname;
						// A null or empty Anmerkung still shows the label, ending in ": " with
						// nothing after it.
						labelAnmerkung.Text = Texts.AppResourceTexts.textVMAnmerkung + ": " + (String.IsNullOrEmpty(item.Anmerkung) ? "" : item.Anmerkung);

						gridName.Add(labelVorname, 0, 0);
						gridName.Add(labelNachame, 1, 0);

						layout.Children.Add(gridName);
						layout.Children.Add(labelAnmerkung);
						
						// The sender is null here. AutoHide false keeps the member info sheet open
						// until the user closes it.
						OnTapped(null, new Events.LoadBottomInfoSheetEventArgs()
						{
							Content = layout,                            
							AutoHide = false,
							EStatus = Events.LoadBottomInfoSheetEventArgs.Status.Default,
							Meldung = Texts.AppResourceTexts.textVMMemberInfo,
							FAMeldungIcon = FontAwesome.FAInfoSquare
						});
					}
				};
				TextLabel LabelInitials = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFotoOverlay);
				LabelInitials.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("Abbreviation"));
				LabelInitials.TextTransform = TextTransform.Uppercase;

				// Caps the initials to two thirds of the radius. With borderSize 30 this evaluates
				// as (30 * 2) / 3 = 20, so a larger layout font is reduced to 20 to fit the
				// 60-unit circle.
				if (LabelInitials.FontSize > borderSize * 2 / 3)
				{
					LabelInitials.FontSize = borderSize * 2 / 3;
				}

				LabelInitials.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
				LabelInitials.HorizontalOptions = LayoutOptions.FillAndExpand;
				LabelInitials.VerticalOptions = LayoutOptions.FillAndExpand;
				LabelInitials.HorizontalTextAlignment = TextAlignment.Center;
				LabelInitials.VerticalTextAlignment = TextAlignment.Center;

				nonePicCircle.Content = LabelInitials;

				TextLabel statusIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidReactionBadge);

				float statusBorderSize = 50;

				// The badge icon is capped against the circle's radius, giving the same limit of
				// 20, and not against statusBorderSize.
				if (statusIcon.FontSize > borderSize * 2 / 3)
				{
					statusIcon.FontSize = borderSize * 2 / 3;
				}

				SelveRo borderStatus = new SelveRo() { Radius = statusBorderSize };
				borderStatus.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.White)));
				// With PositionProportional, the position (1, 1) puts the auto-sized badge at the
				// right and bottom edges of the AbsoluteLayout.
				AbsoluteLayout.SetLayoutBounds(borderStatus, new Rect(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				AbsoluteLayout.SetLayoutFlags(borderStatus, AbsoluteLayoutFlags.PositionProportional);

				// Both the glyph and its colour come from the item's StatusIcon and
				// StatusIconColor properties, so each member can show a different status.
				statusIcon.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("StatusIcon"));
				statusIcon.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, new Binding("StatusIconColor"));

				borderStatus.Content = statusIcon;

				baseContainerLayout.Children.Add(nonePicCircle);
				if (ShowBadge)
					baseContainerLayout.Children.Add(borderStatus);

				boxContainer.GestureRecognizers.Add(tapLink);
				boxContainer.Children.Add(baseContainerLayout);

				return boxContainer;
			});
		}
		#endregion

		#region CommentButtons
		void Melden(object o, Sql.itemBase actionItem)
		{
			// The empty sheet event is raised for every sender, including ones that fail the type
			// check below.
			OnTapped(this, new Events.LoadBottomInfoSheetEventArgs());

			// Only an exact TorreviaIconListItem sender is reported. Its visible label text
			// becomes the report text, so the wording shown to the user is what gets sent.
			if (o != null && o.GetType() == typeof(TorreviaIconListItem))
			{
				string item = ((TorreviaIconListItem)o).GetTextLabel();

				Sql.textItem newItem = new Sql.textItem();
				newItem.Text = item;

				// The report goes to the generic view with the anfrage function. The feed item is
				// passed as SenderItem and the chosen reason text as SourceItemData.
				OnTapped(this, new Events.LoadContentEventArgs()
				{
					Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
					TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.anfrage,
					SenderItem = actionItem,
					SourceItemData = newItem
				});
			}
		}
		#endregion

		#region List BottomSheet
		/// <summary>
		/// Public entry point. It normalises the item first because GetFeedBottomSheet only accepts
		/// an exact feedItem.
		/// </summary>
		public void GetListBottomSheet(Sql.itemBase item)
		{
			Sql.feedItem actionItem = GetActionItem(item);
			GetFeedBottomSheet(actionItem, item);
		}

		/// <summary>
		/// Copies the fields shared by every itemBase into a new feedItem, with Title becoming
		/// Bezeichnung. Type-specific fields are then added, matched on the exact runtime type, so
		/// derived types get only the shared fields.
		/// </summary>
		Sql.feedItem GetActionItem(Sql.itemBase item)
		{
			Sql.feedItem actionItem = new Sql.feedItem()
			{
				Kid = item.Kid,
				onr = item.onr,
				onrgnr = item.onrgnr,
				Gnr = item.Gnr,
				id = item.id,
				Pid = item.Pid,
				Pot = item.Pot,
				Bezeichnung = item.Title,
				Ot = item.Ot,
				IsBookmarked = item.IsBookmarked
			};

			// These checks are independent ifs, while the bonus types below form one if/else
			// chain. At most one branch applies because the type comparisons are exact.
			if (item.GetType() == typeof(Sql.feedItem))
			{
				actionItem.ExternalLink = ((Sql.feedItem)item).ExternalLink;
				actionItem.HasReminder = ((Sql.feedItem)item).HasReminder;
				actionItem.SenderItem = ((Sql.feedItem)item).SenderItem;
			}

			if (item.GetType() == typeof(Sql.veranstaltungItem))
			{
				actionItem.Start = item.ItemDate;
				actionItem.SenderItem = ((Sql.veranstaltungItem)item).SenderItem;
			}

			if (item.GetType() == typeof(Sql.eventmarktItem))
			{
				actionItem.Start = item.ItemDate;
			}

			if (item.GetType() == typeof(Sql.newsItem))
			{
				actionItem.SenderItem = ((Sql.newsItem)item).SenderItem;
			}

			if (item.GetType() == typeof(Sql.jobListItem))
			{
				actionItem.ExternalLink = ((Sql.jobListItem)item).ProviderUrl;
			}

			if (item.GetType() == typeof(Sql.bonusPraemienItem))
			{
				// Only the first entry of GelbeSeiteList becomes SenderItem, and an empty list
				// gives null. Start is copied only when the list exists.
				if (((Sql.bonusPraemienItem)item).GelbeSeiteList != null)
				{
					actionItem.SenderItem = ((Sql.bonusPraemienItem)item).GelbeSeiteList.FirstOrDefault();
					actionItem.Start = ((Sql.bonusPraemienItem)item).Start;
				}

				//wird in Aktionen in item geführt
				if (((Sql.bonusPraemienItem)item).FeedItem != null)
				{
					// When the bonus item carries its own FeedItem, that object replaces
					// everything built above, including the copied fields, and it is what the
					// sheet works on.
					actionItem = ((Sql.bonusPraemienItem)item).FeedItem;
				}
			}
			else if (item.GetType() == typeof(Sql.bonusCouponItem))
			{
				if (((Sql.bonusCouponItem)item).GelbeSeiteList != null)
				{
					actionItem.SenderItem = ((Sql.bonusCouponItem)item).GelbeSeiteList.FirstOrDefault();
				}
			}
			else if (item.GetType() == typeof(Sql.bonusStempelpassItem))
			{
				if (((Sql.bonusStempelpassItem)item).GelbeSeiteList != null)
				{
					actionItem.SenderItem = ((Sql.bonusStempelpassItem)item).GelbeSeiteList.FirstOrDefault();
				}
			}

			return actionItem;
		}

		void GetFeedBottomSheet(object item, Sql.itemBase senderItem = null)
		{
			// Anything other than an exact feedItem is ignored, and no sheet is shown.
			if (item != null && item.GetType() == typeof(Sql.feedItem))
			{
				Sql.feedItem actionItem = (Sql.feedItem)item;

				VerticalStackLayout sheetContainer = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing) };

				// By default two equal half-width columns hold bookmark on the left and share on
				// the right.
				Grid actionButtons = new Grid()
				{
					ColumnDefinitions = new ColumnDefinitionCollection()
					{
						new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) },
						new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) }
					},
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
					Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0)
				};
				
				// These Ot values get no bookmark button. The second column is removed and the
				// remaining one widened, so share fills the full row.
				if (actionItem.Ot == "ROUTES" || actionItem.Ot == "JOBS" || actionItem.Ot == "GELBESEITE" || actionItem.Ot == "KALENDER")
				{
					actionButtons.ColumnDefinitions.RemoveAt(1);
					actionButtons.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
				}
				else
				{
					TorreviaIconButton bookmarkButton = new TorreviaIconButton(Texts.AppResourceTexts.spraddfavorit, FontAwesome.FABookmark);
					bookmarkButton.BindingContext = actionItem;
					// The icon's font family is bound to BookmarkedFont, so the glyph style
					// follows the item's bookmark state.
					bookmarkButton.img.SetBinding(Microsoft.Maui.Controls.Label.FontFamilyProperty, new Binding("BookmarkedFont"));
					bookmarkButton.Tapped += (s, e) =>
					{
						BookmarkItem(actionItem, senderItem);
					};
					actionButtons.Add(bookmarkButton, 0, 0);
				}

				TorreviaIconButton shareButton = new TorreviaIconButton(Texts.AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare);
				shareButton.Tapped += (s, e) =>
				{
					Tools.piwikTracker.trackAction(null, "Aktion, Eintrag teilen", null, null, int.MinValue);

					// A non-empty ExternalLink is shared as is. Otherwise a link into the app is
					// built.
					if (!String.IsNullOrEmpty(actionItem.ExternalLink))
					{
						App.ShareUrl("", actionItem.ExternalLink);
					}
					else
					{
						// The link has the form root +
						// "app/{KachelFunktion}/{onr}/{id}/{SprachId}". The id is onrGnrAsInt when
						// positive, else Gnr; for example onrGnrAsInt 0 with Gnr 5 gives the
						// segment "5".
						App.ShareUrl("",
						   Tools.instanceRootDomain +
						   "app/" +
						   actionItem.KachelFunktion.ToString() + "/" +
						   actionItem.onrAsInt.ToString() + "/" +
						   ((actionItem.onrGnrAsInt > 0 ? actionItem.onrGnrAsInt : actionItem.Gnr).ToString()) + "/" +
						   connection.SprachId
						   );
					}
				};
				// Count - 1 places share in column 0 when only one column remains and in column 1
				// otherwise.
				actionButtons.Add(shareButton, actionButtons.ColumnDefinitions.Count - 1, 0);
				
				// In kiosk mode (KioskGnr not 0) the bookmark and share row is built but not
				// shown.
				if (App.KioskGnr == 0)
					sheetContainer.Children.Add(actionButtons);

				TorreviaIconListItem aboutItem = new TorreviaIconListItem(FontAwesome.FAUserCircle, Texts.AppResourceTexts.txtInfoAutor);
				aboutItem.Tapped += (s, e) =>
				{
					int DetailOnr = 0;
					string onrGnrAsString = "";
					// Pid is used only when it splits into exactly two parts. For "12-34"
					// DetailOnr becomes 12 and onrgnr "34"; otherwise they stay 0 and "", and a
					// non-numeric first part also leaves DetailOnr at 0.
					if (!String.IsNullOrEmpty(actionItem.Pid) && actionItem.Pid.Split('-').Length == 2)
					{
						string[] pids = actionItem.Pid.Split('-');
						int.TryParse(pids[0], out DetailOnr);
						onrGnrAsString = pids[1];
					}

					Sql.menuItem menu = new Sql.menuItem()
					{
						Text = Texts.AppResourceTexts.txtOnlyAutor,
						onrgnr = onrGnrAsString,
						Gnr = actionItem.Gnr,
						DetailOnr = DetailOnr,
						ExternalLink = actionItem.ExternalLink
					};

					// When Pot is set, "GELBESEITE" opens gelbeseite and any other value opens
					// gemeindeinfo. Without Pot, an external link opens natively. With neither,
					// gemeindeinfo is used.
					if (!String.IsNullOrEmpty(actionItem.Pot))
					{
						if (actionItem.Pot == "GELBESEITE")
						{
							menu.KachelFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite;
						}
						else
						{
							menu.KachelFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindeinfo;
						}
					}
					else if (!String.IsNullOrEmpty(menu.ExternalLink))
					{
						menu.KachelFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.externallink;
						menu.OpenNativ = true;
					}
					else
					{
						menu.KachelFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.gemeindeinfo;
					}

					// The empty sheet event comes before the content event for the author target.
					OnTapped(this, new Events.LoadBottomInfoSheetEventArgs());
					OnTapped(this, new Events.LoadContentEventArgs()
					{
						Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
						TargetFunktion = menu.KachelFunktion,
						SenderItem = menu,
						SourceItemData = menu
					});
				};
				sheetContainer.Children.Add(aboutItem);

				// Quick links are offered only outside kiosk mode, for items with a tile name and
				// id, when HasQuickLink is set and usedInList is false.
				if (App.KioskGnr == 0 && !String.IsNullOrEmpty(actionItem.KachelName) && actionItem.Kid > 0 && actionItem.HasQuickLink && !usedInList)
				{
					TorreviaIconListItem quickLinkItem = new TorreviaIconListItem(FontAwesome.FAList, (!String.IsNullOrEmpty(actionItem.KachelName) ? actionItem.KachelName + " " : "") + Texts.AppResourceTexts.txtaddQucklinks);
					quickLinkItem.Tapped += (s, e) =>
					{
						OnTapped(this, new Events.LoadBottomInfoSheetEventArgs());

						//Kachelzugriff muss geprüft werden
						Sql.menuItem menu = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelId == actionItem.Kid);
						if (menu != null)
						{
							Sql.quicklinkItem newItem = new Sql.quicklinkItem();
							newItem.Gnr = connection.Gnr;
							newItem.KachelId = menu.KachelId;
							newItem.Bezeichnung = menu.Text;                            
							newItem.Position = 1;

							// The new quick link is passed as both group and item of an
							// ItemTappedEventArgs, with index 0.
							OnTapped(this, new ItemTappedEventArgs(newItem, newItem, 0));
						}

					};
					sheetContainer.Children.Add(quickLinkItem);
				}

				if (App.KioskGnr == 0 && actionItem.HasReminder)
				{
					// The reminder entry needs a tile id, an event (VERANSTALTUNG) or a
					// gelbeseiteItem sender. For a gelbeseiteItem sender the label reads as
					// subscribing instead of setting a reminder.
					if (actionItem.Kid > 0 || actionItem.Ot == "VERANSTALTUNG" || (actionItem.SenderItem != null && actionItem.SenderItem.GetType() == typeof(Sql.gelbeseiteItem)))
					{
						bool senderIsGelbeSeite = actionItem.SenderItem != null && actionItem.SenderItem.GetType() == typeof(Sql.gelbeseiteItem);

						TorreviaIconListItem setReminderItem = new TorreviaIconListItem(FontAwesome.FABell, senderIsGelbeSeite ? Texts.AppResourceTexts.lblAbonnieren : Texts.AppResourceTexts.txtSetReminder);
						setReminderItem.Tapped += (s, e) =>
						{
							// The original item and senderItem are passed on unchanged, not the
							// copied actionItem variable.
							GetFeedReminderBottomSheet(item, senderItem);
						};
						sheetContainer.Children.Add(setReminderItem);
					}
				}

				// Tapping report opens a second sheet with five reasons. Each reason calls Melden
				// with the tapped list item as sender, so that reason's text becomes the report.
				TorreviaIconListItem reportItem = new TorreviaIconListItem(FontAwesome.FAFlagSwallowTail, Texts.AppResourceTexts.txtBeitragmelden, colorName: "ColorError");
				reportItem.Tapped += (s, e) =>
				{
					VerticalStackLayout list = new VerticalStackLayout();

					TorreviaIconListItem reason = new TorreviaIconListItem(null, Texts.AppResourceTexts.txtBetrugSpam, withoutIcon: true);
					reason.Tapped += (i, m) =>
					{
						Melden(i, actionItem);
					};
					list.Children.Add(reason);

					reason = new TorreviaIconListItem(null, Texts.AppResourceTexts.txtWrongInfo, withoutIcon: true);
					reason.Tapped += (i, m) =>
					{
						Melden(i, actionItem);
					};
					list.Children.Add(reason);

					reason = new TorreviaIconListItem(null, Texts.AppResourceTexts.txtHassreden, withoutIcon: true);
					reason.Tapped += (i, m) =>
					{
						Melden(i, actionItem);
					};
					list.Children.Add(reason);

					reason = new TorreviaIconListItem(null, Texts.AppResourceTexts.txtDatenschutz, withoutIcon: true);
					reason.Tapped += (i, m) =>
					{
						Melden(i, actionItem);
					};
					list.Children.Add(reason);

					reason = new TorreviaIconListItem(null, Texts.AppResourceTexts.txtAndereGruende, withoutIcon: true);
					reason.Tapped += (i, m) =>
					{
						Melden(i, actionItem);
					};
					list.Children.Add(reason);

					// This sheet is raised with the report entry as sender, unlike the other
					// calls, which pass this.
					OnTapped(s, new Events.LoadBottomInfoSheetEventArgs()
					{
						DisablePadding = true,
						Content = list
					});
				};

				sheetContainer.Children.Add(reportItem);
				// The sheet is raised last, after all entries are added, in the order: action row,
				// author, quick link, reminder, report.
				OnTapped(this, new Events.LoadBottomInfoSheetEventArgs() { DisablePadding = true, Content = sheetContainer });
			}
		}
		#endregion
	}
}

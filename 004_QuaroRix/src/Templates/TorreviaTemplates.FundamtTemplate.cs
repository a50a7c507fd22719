/*
 * Builds the MAUI DataTemplate for one list entry: a four-row grid holding a date line, a title, a
 * block of optional detail rows, and a separator line. Every value comes from string-path
 * bindings, so the bound item must expose properties with exactly these names. Each optional row
 * is hidden through a boolean property on the item. Tapping the phone or email text raises
 * OnTapped with an ActionLoadEventArgs built from the tapped item.
 */
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Templates
{
	public partial class TorreviaTemplates
	{
		/// <summary>
		/// Returns a new template on each call. MAUI runs the factory lambda once per realized
		/// cell, so every cell gets its own views, bindings and tap handlers, and each handler
		/// captures this TorreviaTemplates instance.
		/// </summary>
		public DataTemplate FundamtTemplate()
		{
			return new DataTemplate(() =>
			{
				#region Entry 
				// The root grid has one star column and four auto rows. Children go in by row
				// index: 0 is the date, 1 is the title, 2 is the details and 3 is the separator.
				var dt = new Grid()
				{
					RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
					ColumnSpacing = 0,
				};
				// The background is set through a binding from ThemeColor.Instance, not as a fixed
				// color value.
				dt.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
				// Left and right padding come from the content spacing settings. Top and bottom
				// padding reuse FeedSpacing, which is also the row spacing.
				dt.Padding = new Microsoft.Maui.Thickness(
					LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 
					LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 
					LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 
					LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));
				dt.ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition { Width = GridLength.Star },
				};
				dt.RowDefinitions = new RowDefinitionCollection()
				{
					new RowDefinition { Height = GridLength.Auto},
					new RowDefinition { Height = GridLength.Auto},
					new RowDefinition { Height = GridLength.Auto},
					new RowDefinition { Height = GridLength.Auto},	
				};
				#endregion
				#region Date
				var stackDate = new VerticalStackLayout()
				{
					VerticalOptions = LayoutOptions.Center,
				};
				// The date text sits in the first auto column and the globe icon in the second, so
				// the icon directly follows the date text.
				Grid grdDate = new Grid()
				{
					RowSpacing=0,
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Auto },
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					}
				};
				grdDate.VerticalOptions = LayoutOptions.Center;
				// getLayoutLabel returns an already-styled label. Its FontSize is therefore valid
				// here and can be used to size the globe icon below.
				var lblYear = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
				lblYear.MaxLines = 1;
				lblYear.VerticalOptions= LayoutOptions.Center;
				lblYear.VerticalTextAlignment = TextAlignment.Center;
				lblYear.SetBinding(Label.TextProperty, "FormattedDate");
				grdDate.Add(lblYear, 0, 0);
				var iconGlobe = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				iconGlobe.Text = FontAwesome.FAGlobeEurope;
				// Icons are sized at 80% of the neighbouring label's font size. For example, a
				// label font of 15 gives an icon of 12. The value is read once at build time, so
				// later font changes on the label do not resize the icon.
				iconGlobe.FontSize = lblYear.FontSize * 0.8;
				iconGlobe.VerticalOptions = LayoutOptions.Center;
				iconGlobe.VerticalTextAlignment = TextAlignment.Center;
				grdDate.Add(iconGlobe, 1, 0);
				// Only the inner grid is hidden when HasFormattedDate is false. stackDate itself
				// still occupies row 0.
				grdDate.SetBinding(View.IsVisibleProperty, "HasFormattedDate");
				stackDate.Children.Add(grdDate);
				dt.Add(stackDate, 0, 0);
				#endregion
				#region Header
				// The title is capped at six lines and cut off with an ellipsis at the end.
				// LineHeight 1.24 is a multiplier of the font's line height.
				TextLabel lblHeaderContent = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
				lblHeaderContent.LineBreakMode = LineBreakMode.TailTruncation;
				lblHeaderContent.MaxLines = 6;
				lblHeaderContent.LineHeight = 1.24;
				// OneTime reads Title when the binding context is set, including when a recycled
				// cell gets a new item. Later property-change notifications on the same item are
				// ignored, unlike the other labels here, which use the default mode.
				lblHeaderContent.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
				// Marks the title as a level-3 heading for screen readers.
				lblHeaderContent.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level3;
				VerticalStackLayout stackHeader = new VerticalStackLayout()
				{
					Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				};
				stackHeader.Children.Add(lblHeaderContent);
				dt.Add(stackHeader, 0, 1);
				#endregion
				#region SubHeader Location
				VerticalStackLayout stackLocation = new VerticalStackLayout()
				{
					Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				};
				// These three views are created before the subtitle region because their font
				// sizes are needed there and further down. lblLocation sizes the subtitle and
				// location icons, and lblLocationContent sizes the address, phone and opening-time
				// icons.
				var lblLocation = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				var iconLocation = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				var lblLocationContent = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				#region SubTitle
				// Each detail row uses the same layout: an auto-width icon column and a star text
				// column, aligned to the start.
				var grdSubtitle = new Grid
				{
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					RowSpacing = 0,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star },
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					HorizontalOptions = LayoutOptions.Start
				};

				var iconSubtitle = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				iconSubtitle.Text = FontAwesome.FATag;
				iconSubtitle.FontSize = lblLocation.FontSize * 0.8;
				iconSubtitle.VerticalOptions = LayoutOptions.Center;
				iconSubtitle.VerticalTextAlignment = TextAlignment.Center;
				// Each detail row binds the same flag three times, on the icon, the label and the
				// row grid. Hiding the grid removes the whole row from the stack.
				iconSubtitle.SetBinding(View.IsVisibleProperty, "SubTitleVisible");
				grdSubtitle.Add(iconSubtitle, 0, 0);
				var lblSubtitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				lblSubtitle.MaxLines = 2;
				lblSubtitle.LineBreakMode = LineBreakMode.TailTruncation;
				lblSubtitle.VerticalOptions = LayoutOptions.Center;
				lblSubtitle.VerticalTextAlignment = TextAlignment.Center;
				lblSubtitle.SetBinding(Label.TextProperty, "SubTitle");
				lblSubtitle.SetBinding(Label.IsVisibleProperty, "SubTitleVisible");
				grdSubtitle.Add(lblSubtitle, 1, 0);
				grdSubtitle.SetBinding(View.IsVisibleProperty, "SubTitleVisible");
				stackLocation.Children.Add(grdSubtitle);
				#endregion
				#region Fundbüro
				var grdFundbuero = new Grid
				{
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					RowSpacing = 0,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star },
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					HorizontalOptions = LayoutOptions.Start
				};

				// iconLocation was created earlier and is configured only now. It shows a map pin
				// next to the text bound to FundbueroWithLabel.
				iconLocation.Text = FontAwesome.FAMapPin;
				iconLocation.FontSize = lblLocation.FontSize * 0.8;
				iconLocation.VerticalOptions = LayoutOptions.Center;
				iconLocation.VerticalTextAlignment = TextAlignment.Center;
				iconLocation.SetBinding(View.IsVisibleProperty, "HasFundbuero");
				grdFundbuero.Add(iconLocation, 0, 0);
				lblLocation.MaxLines = 4;
				lblLocation.LineBreakMode = LineBreakMode.TailTruncation;
				lblLocation.VerticalOptions = LayoutOptions.Center;
				lblLocation.VerticalTextAlignment = TextAlignment.Center;
				lblLocation.SetBinding(Label.TextProperty, "FundbueroWithLabel");
				lblLocation.SetBinding(Label.IsVisibleProperty, "HasFundbuero");
				grdFundbuero.Add(lblLocation, 1, 0);
				grdFundbuero.SetBinding(View.IsVisibleProperty, "HasFundbuero");
				stackLocation.Children.Add(grdFundbuero);
				#endregion
				#region Standort
				var lblStandProv = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				// The top padding is half the stack spacing. With a spacing of 8, for example, the
				// caption gets 4 extra units above it, which sets it slightly apart from the row
				// before.
				lblStandProv.Padding = new Microsoft.Maui.Thickness(0, stackLocation.Spacing / 2.0, 0, 0);
				lblStandProv.LineBreakMode = LineBreakMode.TailTruncation;
				lblStandProv.CustomFont = TextLabel.FontStyle.PoppinsBold;
				lblStandProv.VerticalOptions = LayoutOptions.Center;
				lblStandProv.VerticalTextAlignment = TextAlignment.Center;
				// The text is a static resource string with a colon appended. Only its visibility
				// is bound, through HasStandort.
				lblStandProv.Text = AppResourceTexts.lblStandortOnly + ":";
				lblStandProv.SetBinding(Label.IsVisibleProperty, "HasStandort");
				stackLocation.Children.Add(lblStandProv);
				#endregion
				#region Address
				var grdAddress = new Grid
				{
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					RowSpacing = 0,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star },
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					HorizontalOptions = LayoutOptions.Start
				};

				var iconAddress = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				iconAddress.Text = FontAwesome.FAMapAlt;
				iconAddress.FontSize = lblLocationContent.FontSize * 0.8;
				iconAddress.VerticalOptions = LayoutOptions.Center;
				iconAddress.VerticalTextAlignment = TextAlignment.Center;
				iconAddress.SetBinding(View.IsVisibleProperty, "AddressAvailable");
				grdAddress.Add(iconAddress, 0, 0);
				lblLocationContent.MaxLines = 2;
				// Right padding keeps wrapped address text off the grid's right edge.
				lblLocationContent.Padding = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);
				lblLocationContent.VerticalOptions = LayoutOptions.Center;
				lblLocationContent.VerticalTextAlignment = TextAlignment.Center;
				lblLocationContent.SetBinding(Label.TextProperty, "Address");
				lblLocationContent.SetBinding(Label.IsVisibleProperty, "AddressAvailable");
				grdAddress.Add(lblLocationContent, 1, 0);
				grdAddress.SetBinding(View.IsVisibleProperty, "AddressAvailable");
				stackLocation.Children.Add(grdAddress);
				#endregion
				#region PhoneEmail
				// There are four columns: phone icon, phone text, email icon and email text. Only
				// the last column stretches.
				var grdPhoneMail = new Grid
				{
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					RowSpacing = 0,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star },						
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					HorizontalOptions = LayoutOptions.Start
				};

				// Four views are created here and filled below. The phone pair goes in columns 0
				// and 1, and the email pair in columns 2 and 3.
				var email = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				var emailIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				var lblPhone = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				var iconPhone = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				iconPhone.Text = FontAwesome.FAPhoneFlip;
				iconPhone.FontSize = lblLocationContent.FontSize * 0.8;
				iconPhone.VerticalOptions = LayoutOptions.Center;
				iconPhone.VerticalTextAlignment = TextAlignment.Center;
				iconPhone.SetBinding(View.IsVisibleProperty, "HasTel");
				grdPhoneMail.Add(iconPhone, 0, 0);
				lblPhone.MaxLines = 1;
				// Right padding separates the phone number from the email icon that follows it.
				lblPhone.Padding = new Microsoft.Maui.Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0);
				lblPhone.VerticalOptions = LayoutOptions.Center;
				lblPhone.VerticalTextAlignment = TextAlignment.Center;
				lblPhone.SetBinding(Label.TextProperty, "Tel");
				lblPhone.SetBinding(Label.IsVisibleProperty, "HasTel");
				var gestTel = new TapGestureRecognizer();				
				// The path "." binds the command parameter to the cell's binding context, which is
				// the item itself. The Tapped handler reads it back from e.Parameter.
				gestTel.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneTime);
				gestTel.Tapped += (s, e) =>
				{
					// e.Parameter is cast to fundamtItem, so the template only works with items of
					// that type. Any other binding context makes the cast throw when the label is
					// tapped.
					this.OnTapped(this, new ActionLoadEventArgs()
					{
						TypeOfAction = ActionType.Telefon,
						ActionValue = new ContactData() { Telefon1 = ((fundamtItem)e.Parameter).Tel }
					});
				};
				lblPhone.GestureRecognizers.Add(gestTel);
				grdPhoneMail.Add(lblPhone, 1, 0);				
				emailIcon.Text = FontAwesome.FAEnvelope;
				emailIcon.FontSize = email.FontSize * 0.8;
				emailIcon.VerticalOptions = LayoutOptions.Center;
				emailIcon.VerticalTextAlignment = TextAlignment.Center;
				emailIcon.SetBinding(View.IsVisibleProperty, "HasEmail");
				grdPhoneMail.Add(emailIcon, 2, 0);
				email.MaxLines = 2;
				email.LineBreakMode = LineBreakMode.TailTruncation;
				email.VerticalOptions = LayoutOptions.Center;
				email.VerticalTextAlignment = TextAlignment.Center;
				email.SetBinding(Label.TextProperty, "Email");
				email.SetBinding(Label.IsVisibleProperty, "HasEmail");
				var gestMail = new TapGestureRecognizer();
				gestMail.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneTime);
				gestMail.Tapped += (s, e) =>
				{
					// Raises the Mail action. The item's Email value is placed in the Telefon1
					// field of ContactData.
					this.OnTapped(this, new ActionLoadEventArgs()
					{
						TypeOfAction = ActionType.Mail,
						ActionValue = new ContactData() { Telefon1 = ((fundamtItem)e.Parameter).Email }
					});
				};
				email.GestureRecognizers.Add(gestMail);
				grdPhoneMail.Add(email, 3, 0);
				// The row grid uses HasPhoneOrEmail, while the two pairs use HasTel and HasEmail.
				// This lets the row show when only one of the two values is present, with the
				// missing pair hidden.
				grdPhoneMail.SetBinding(View.IsVisibleProperty, "HasPhoneOrEmail");
				stackLocation.Children.Add(grdPhoneMail);
				#endregion
				#region Openings
				var grdOpTime = new Grid
				{
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					RowSpacing = 0,
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star },
					},
					RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition { Height = GridLength.Auto},
					},
					HorizontalOptions = LayoutOptions.Start
				};
				var iconOpTime = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
				iconOpTime.Text = FontAwesome.FAClock;
				// This icon is sized from lblLocationContent, like the address and phone icons,
				// not from the openingTime label beside it.
				iconOpTime.FontSize = lblLocationContent.FontSize * 0.8;
				iconOpTime.VerticalOptions = LayoutOptions.Center;
				iconOpTime.VerticalTextAlignment = TextAlignment.Center;
				iconOpTime.SetBinding(View.IsVisibleProperty, "HasOeffnungszeiten");
				grdOpTime.Add(iconOpTime, 0, 0);
				var openingTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListLocation);
				openingTime.MaxLines = 2;
				openingTime.LineBreakMode = LineBreakMode.TailTruncation;
				openingTime.VerticalOptions = LayoutOptions.Center;
				openingTime.VerticalTextAlignment = TextAlignment.Center;
				openingTime.SetBinding(Label.TextProperty, "Oeffnungszeiten");
				openingTime.SetBinding(Label.IsVisibleProperty, "HasOeffnungszeiten");
				grdOpTime.Add(openingTime, 1, 0);
				grdOpTime.SetBinding(View.IsVisibleProperty, "HasOeffnungszeiten");
				stackLocation.Children.Add(grdOpTime);

				#endregion
				// All detail rows sit in one vertical stack in root row 2. Hidden rows leave only
				// the visible ones in that stack.
				dt.Add(stackLocation, 0, 2);
				#endregion
				// The grey separator closes the entry in row 3. Its top margin of FeedSpacing adds
				// space between it and the details above.
				var line = LayoutSettings.getLayoutLineColorGrays();
				line.Margin = new Microsoft.Maui.Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0,0);
				dt.Add(line, 0, 3);
				return dt;
			});
		}
	}
}

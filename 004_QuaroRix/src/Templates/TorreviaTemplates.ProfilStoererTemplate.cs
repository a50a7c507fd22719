/*
 * Builds a reusable DataTemplate for a teaser card: an image sits above a text block with a title,
 * an optional subtitle and a fixed label with a chevron. Each view the template creates first
 * checks the shared converter field against the requested size, then builds the card: an outer
 * grid holds a SelveRo, which wraps a vertical stack of the image and the text grid. Item
 * properties Bezeichnung, SubTitle, SubTitleVisible, Image and ImgAlt feed the views, and a tap
 * passes the bound item on to OnTapped.
 */
using QuaroRix.Converters;
using QuaroRix.BelraZo;
using QuaroRix.Texts;

namespace QuaroRix.Templates;

///<summary>
/// Stellt wiederverwendbare <see cref="DataTemplate"/>-Objekte zur Verfügung.
/// Verwendbar in CollectionViews, ListViews oder NavigationMenus.
/// Erstelle Templates nur einmal – wiederverwendbar im gesamten Projekt.
///</summary>
public partial class TorreviaTemplates
{
	/// <summary>
	/// The card is imgHeight plus textHeight tall, so a 300x200 image with textHeight 120 gives a
	/// 300x320 card.
	/// </summary>
	public DataTemplate ProfilStoererTemplate(int imgWidth, int imgHeight, int textHeight, bool useBorderOnImage = false)
	{
		// The factory runs once for each view the template creates, so the converter size check
		// and the whole layout repeat for every card.
		return new DataTemplate(() =>
		{
			// Konverter nur bei fehlender oder abweichender Größe initialisieren
			if (_imageSrcConverterBenefits == null
				|| _imageSrcConverterBenefits.PreferedWidth != imgWidth
				|| _imageSrcConverterBenefits.PreferedHeight != imgHeight)
			{
				// The converter is kept and reused while the width and height stay the same; a
				// template with another size gets a new converter for its cards.
				_imageSrcConverterBenefits = new ImageSourceValueConverter
				{
					UseExaktSize = true,
					PreferedWidth = imgWidth,
				};
				_imageSrcConverterBenefits.PreferedHeight = imgHeight;
			}

			Grid grid = new Grid
			{
				RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				ColumnSpacing = 0,
				ColumnDefinitions =
				{
						new ColumnDefinition { Width = GridLength.Star },
				},
				RowDefinitions =
				{
						new RowDefinition { Height = GridLength.Auto },
				}
			};

			// The background is bound to the theme color rather than set once, so it follows theme
			// changes.
			grid.SetBinding(View.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

			// Image
			var image = new CachedImageFF()
			{
				Aspect = Aspect.AspectFill,
				WidthRequest = _imageSrcConverterBenefits.PreferedWidth,
				HeightRequest = _imageSrcConverterBenefits.PreferedHeight
			};
			// The stack puts the image first and the text grid below it, and the SelveRo wraps the
			// whole stack.
			VerticalStackLayout vsl = new VerticalStackLayout();
			SelveRo rb = new SelveRo
			{
				Padding = 0,
				Thickness = 0,
			};
			// Without this flag the thickness stays 0, so no stroke shows around the card.
			if (useBorderOnImage)
			{
				rb.Thickness = 1;
				rb.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
			}
			// The radius is scaled by reduzeFaktor; a factor of 0.5 gives 7.
			rb.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
			vsl.Children.Add(image);


			// Bottom padding is 1.5 times the side padding, cut to an int: 11 gives 16.5, stored
			// as 16. The third row takes the remaining height, so the end-aligned button row lands
			// at the bottom.
			var lblInnerGrid = new Grid
			{
				RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
				ColumnSpacing = 0,
				Padding = new Thickness(
					LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
					LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
					LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
					(int)(1.5 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft))),
				ColumnDefinitions =
				{
						new ColumnDefinition { Width = GridLength.Star },
				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star }
				}
			};

			// Type label
			TextLabel _lblType_2 =
		LayoutSettings.getLayoutLabel(
	  LayoutSettings.LabelLayout.LabelListItemNews);
			_lblType_2.LineBreakMode = LineBreakMode.TailTruncation;
			_lblType_2.MaxLines = 1;
			_lblType_2.LineHeight = 1.24;
			// OneTime bindings are read once when the card is bound and do not follow later
			// changes to the item.
			_lblType_2.SetBinding(Label.TextProperty, "Bezeichnung", mode: BindingMode.OneTime);

			lblInnerGrid.Add(_lblType_2, 0, 0);

			// But label
			TextLabel _lblBut_2 =
			  LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);

			_lblBut_2.MaxLines = 2;
			_lblBut_2.LineHeight = 1.3;
			_lblBut_2.LineBreakMode = LineBreakMode.TailTruncation;

			_lblBut_2.SetBinding(Label.TextProperty, "SubTitle", mode: BindingMode.OneTime);
			_lblBut_2.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", mode: BindingMode.OneTime);
			lblInnerGrid.Add(_lblBut_2, 0, 1);


			TextLabel _lblAusprobieren = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
			// interSpace is read from the label's layout font size before that size is
			// overwritten; moving this line after the font change would shrink it to 0.64 of the
			// original.
			double interSpace = _lblAusprobieren.FontSize * 0.8;
			Grid txtAndImgButtonGrid = new Grid()
			{
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Auto },

				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
				},
				VerticalOptions = LayoutOptions.End,
				ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing)
			};


			_lblAusprobieren.CustomFont = TextLabel.FontStyle.PoppinsRegular;
			_lblAusprobieren.FontSize = interSpace;
			_lblAusprobieren.LineBreakMode = LineBreakMode.TailTruncation;

			_lblAusprobieren.HorizontalTextAlignment = TextAlignment.Start;
			_lblAusprobieren.VerticalTextAlignment = TextAlignment.Center;
			_lblAusprobieren.MaxLines = 1;
			// The label width leaves room for padding, spacing and the chevron: 300 - 20 - 8 - 12
			// gives 260. This relies on lblInnerGrid.Padding already being set in its initializer.
			_lblAusprobieren.MaximumWidthRequest = imgWidth - lblInnerGrid.Padding.HorizontalThickness - txtAndImgButtonGrid.ColumnSpacing - interSpace;

			_lblAusprobieren.Text = AppResourceTexts.lblEntdecken;//so halten wir die label klein - sonst rutscht nix an seinen platz ...

			FontAwesomeIconTextLabel _fc = LayoutSettings.getFontAwesomeIconsLabel(
					   LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
			_fc.Text = FontAwesome.FAChevronRight;
			_fc.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorListHeader)));
			_fc.FontSize = interSpace;
			_fc.HorizontalTextAlignment = TextAlignment.Start;
			_fc.VerticalTextAlignment = TextAlignment.Center;
			txtAndImgButtonGrid.Add(_lblAusprobieren, 0, 0);
			txtAndImgButtonGrid.Add(_fc, 1, 0);

			lblInnerGrid.Add(txtAndImgButtonGrid, 0, 2);

			lblInnerGrid.HeightRequest = textHeight;
			vsl.Children.Add(lblInnerGrid);

			rb.Content = vsl;
			// After the size check, the converter width equals imgWidth.
			rb.WidthRequest = _imageSrcConverterBenefits.PreferedWidth;

			rb.HeightRequest = imgHeight + textHeight;

			// Bindings
			image.SetBinding(CachedImageFF.ItemProperty, ".");

			// Image URLs go through the size-specific converter, so each loaded picture matches
			// this card's width and height.
			image.SetBinding(CachedImageFF.CacheUrlSource, "Image", converter: _imageSrcConverterBenefits, mode: BindingMode.OneWay);

			image.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", mode: BindingMode.OneWay);

			// Grid hinzufügen
			grid.Add(rb, 0, 0);

			// Tap-Gestenerkennung
			var tapGesture = new TapGestureRecognizer();
			// Binding the parameter to the item makes e.Parameter in the handler the card's data
			// object.
			tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", mode: BindingMode.OneWay);

			tapGesture.Tapped += (s, e) =>
			{
				// The item is passed both as group and as item, with index 0, so OnTapped gets the
				// same object whichever one it reads.
				var terzObsolet = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
				OnTapped(this, terzObsolet);
			};

			grid.GestureRecognizers.Add(tapGesture);

			return grid;
		});
	}
}

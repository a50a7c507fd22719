/*
 * Builds a view for a binding: a jalravoItem becomes a VerticalStackLayout holding one grid of up
 * to three tappable status badges, one per scan entry in list order. Convert makes a new layout on
 * each call and passes each scan entry to GetStatusInfo. GetStatusInfo builds a rounded badge with
 * a face icon chosen by ResultTypId and the allowed percentage. Both the icon and the percentage
 * take their colour from the entry's ResultColor through ThemeColor bindings. Tapping a badge
 * raises Clicked with that entry, so listeners must subscribe to this converter instance.
 */
using System;
using System.Linq;

namespace QuaroRix.Converters;

	/// <summary>
	/// Turns a jalravoItem into a row of up to three status icons; any other value, or null,
	/// yields an empty VerticalStackLayout.
	/// </summary>
	public class JalravoStatusConverter : IValueConverter
	{
		/// <summary>
		/// Raised from each badge tap; the sender is the converter itself, and the args carry the
		/// tapped scan entry.
		/// </summary>
		public event Tapped Clicked;

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Built fresh per call; for null or any other type it is returned empty.
			VerticalStackLayout vsLayoutNote = new VerticalStackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

			// Exact type match, so subclasses of jalravoItem render nothing.
			if (value != null && value.GetType().Equals(typeof(Sql.jalravoItem)))
			{
				// A single row; the columns are added one per rendered scan entry.
				Grid gStatus = new Grid()
				{
					RowSpacing = 0,
					ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
					RowDefinitions = { new RowDefinition(GridLength.Star) },				
				};

				var jalravoItem = value as Sql.jalravoItem;
				// With no scans, the empty grid is still added to the layout.
				if (jalravoItem.ScanList != null && jalravoItem.ScanList.Any())
				{
					// es gibt bis zu 3 mal scannendaten => insgesamt werden bis zu 3 Kreise angezeigt
					foreach (var item in jalravoItem.ScanList.Take(3))
					{
						// Each entry appends an Auto column and is placed in the newest one, so
						// the badges line up left to right in list order; entries past the third
						// are dropped.
						gStatus.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));					
						int percentageNotAllowed = 0;
						// Without a measurement or an analysis the count stays 0, which shows as
						// 100%.
						if (item.Measurement != null && item.Measurement.SmartscanAnalysis != null)
						{
							percentageNotAllowed = item.Measurement.SmartscanAnalysis.PercentageNotAllowed;
						}

						gStatus.Add(GetStatusInfo(percentageNotAllowed, item), gStatus.ColumnDefinitions.Count - 1, 0);
					}
				}
				vsLayoutNote.Children.Add(gStatus);						
			}
			return vsLayoutNote;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		public Grid GetStatusInfo(int percentageNotAllowed, Sql.jalravoScanItem item)
		{
			var labelImgStatus = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
			labelImgStatus.MaxLines = 1;
			labelImgStatus.LineBreakMode = LineBreakMode.TailTruncation;

			FormattedString fomString = new FormattedString();
			
			var rSpanStatus = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanJalravoStatusFont);
			var rSpanInfo = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanJalravoStatusPercent);

			// Example: 30 not allowed gives " 70%"; above 100, such as 120, the result is -20 and
			// shows as " ?%".
			var percentage = 100 - percentageNotAllowed; // normalisieren
			rSpanInfo.Text = " " + (percentage < 0 ? "?" : percentage.ToString()) + "%";
						
			rSpanStatus.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding(item.ResultColor));
			rSpanInfo.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding(item.ResultColor));
			// The ids 7870, 7871 and 7872 select the smile, meh and frown icons; any other id gets
			// the blank face.
			switch (item.ResultTypId)
			{
				case 7870:
					rSpanStatus.Text = FontAwesome.FASmile;
					break;
				case 7871:
					rSpanStatus.Text = FontAwesome.FAMeh;
					break;
				case 7872:
					rSpanStatus.Text = FontAwesome.FAFrown;
					break;
				default:
					rSpanStatus.Text = FontAwesome.FAMehBlank;
					break;
			}

			fomString.Spans.Add(rSpanStatus);
			fomString.Spans.Add(rSpanInfo);
			labelImgStatus.FormattedText = fomString;

			var background = new Grid()
			{
				RowSpacing = 0,
				ColumnSpacing = 0,				
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				RowDefinitions = new RowDefinitionCollection() 
				{
					new RowDefinition { Height = GridLength.Auto },
				},
				ColumnDefinitions = new ColumnDefinitionCollection() 
				{
					new ColumnDefinition { Width = GridLength.Star },
				},
			};
			background.ColumnSpacing = 0;

			var borderStatus = new BelraZo.SelveRo();
			borderStatus.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
			borderStatus.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding("ColorGrays200"));
			borderStatus.VerticalOptions = LayoutOptions.FillAndExpand;
			borderStatus.HorizontalOptions = LayoutOptions.FillAndExpand;
			// The corner radius scales with the layout factor; for example, a factor of 1.5 gives
			// 21.
			borderStatus.Radius = LayoutDimensions.Instance.reduzeFaktor * 14;
			labelImgStatus.VerticalOptions = LayoutOptions.Center;
			labelImgStatus.HorizontalOptions = LayoutOptions.Center;
            labelImgStatus.HorizontalTextAlignment = TextAlignment.Center;
            labelImgStatus.VerticalTextAlignment = TextAlignment.Center;
            borderStatus.Content = labelImgStatus;

			background.Add(borderStatus, 0, 0);

			var tgrStatus = new TapGestureRecognizer();
			// The handler captures this scan entry, so each badge reports its own item.
			tgrStatus.Tapped += (s, e) =>
			{
				// Both group and item are the scan entry, and the index is always 0.
				var args = new ItemTappedEventArgs(item, item, 0); 
				OnTapped(this, args);
			};
			background.GestureRecognizers.Add(tgrStatus);
                        
			return background;
		}

		private void OnTapped(object sender, EventArgs e)
		{
			Clicked?.Invoke (sender, e);
		}

		public delegate void Tapped(object sender, EventArgs e);
	}

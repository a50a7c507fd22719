using System.Collections.Generic;
using QuaroRix.Views;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Data;
using CommunityToolkit.Maui.Views;
using QuaroRix.Texts;
using static QuaroRix.LayoutSettings;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace QuaroRix.Views
{
  public class TestView : MasterDetailView
  {
    /// <summary>
    /// Holds the entries parsed during the most recent load; it is replaced on every call to
    /// loadDetailData.
    /// </summary>
    List<Sql.wetterItem> items;

    public TestView() : base(false, null, true, false)
    {
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
    {
      // Blocks on the asynchronous request through .Result, so this method only returns after the
      // server has answered. The function name and the two ids come from the loading data and are
      // sent as string parameters.
      var list = connection.getDataList<jsonWetterInfo>(data.Funktion.ToString(), [new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())]).Result;

      // Starts from an empty list each time so rows from a previous load never carry over.
      items = [];
      if (list != null && list.Count > 0)
      {
        foreach (var jsonItem in list)
        {
          var item = new wetterItem();
          // Each JSON entry is converted with the connection's Gnr, so items built from the same
          // connection share that value.
          item.loadFromJson(connection.Gnr, false, jsonItem);
          items.Add(item);
        }
      }

      if (items.Count > 0)
      {
        LoadStartElements(null, AppResourceTexts.lblWetter, null, true, false, true, null, false, null);

        // Counts rendered rows so that headers can be inserted at fixed intervals.
        int i = 0;
        foreach (var info in items)
        {
          // A header is added before rows 0, 4, 8 and so on, showing the day name and date of the
          // row that opens the group. With 10 items, headers appear before items 0, 4 and 8.
          if (i % 4 == 0)
          {
            var headerLayout = new StackLayout() { BackgroundColor = LayoutSettings.getLayoutColor(LayoutSettings.LayoutColor.ColorDetailBackgroundTitle) };
            var lbl = getLayoutLabel(LabelLayout.LabelDetailHeaderTitle);
            lbl.Text = info.Dayname;
            lbl.HorizontalTextAlignment = TextAlignment.Start;
            headerLayout.Children.Add(lbl);
            var lbl2 = getLayoutLabel(LabelLayout.LabelDetailHeaderSubTitle);
            lbl2.Text = info.Datum;
            lbl2.HorizontalTextAlignment = TextAlignment.Start;
            headerLayout.Children.Add(lbl2);
            // The header is added as its own content container, ahead of the row it introduces.
            addContainer(ContainerType.Content, headerLayout, true, true, false);
            
          }

          var itemLayout = new Grid() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
          // Star widths of 0.4, 0.2 and 0.4 split the row into 40 % for time and temperatures, 20
          // % for the weather icon and 40 % for wind and rain.
          itemLayout.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = new GridLength(0.4, GridUnitType.Star) }, new ColumnDefinition() { Width = new GridLength(0.2, GridUnitType.Star) }, new ColumnDefinition() { Width = new GridLength(0.4, GridUnitType.Star) } };
          /* Erste Spalte mit Daytime und Temp */
          var col0Layout = new StackLayout() {VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.Start};
          var col0Inner1 = new StackLayout() { Spacing = 0.0, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand };
          // Only the row flagged IsNow gets a caret marker in front of its time text.
          if (info.IsNow)
          {
            var lblNow = getLayoutLabel(LabelLayout.LabelDetailViewTextBold);
            lblNow.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            lblNow.HorizontalTextAlignment = TextAlignment.Start;
            lblNow.VerticalTextAlignment = TextAlignment.Center;
            lblNow.Text = FontAwesome.FACaretRight;
            // A negative left margin of half the content spacing pulls the caret into the left
            // padding. With a spacing of 20, the margin is -10.
            lblNow.Margin = new Thickness(-LayoutSettings.getLayoutWidth(LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
            col0Inner1.Children.Add(lblNow);
          }
          var lblDaytime = getLayoutLabel(LabelLayout.LabelDetailViewTextBold);
          lblDaytime.HorizontalTextAlignment = TextAlignment.Start;
          lblDaytime.VerticalTextAlignment = TextAlignment.Center;
          lblDaytime.Text = info.Daytimetext;
          // Shifts the time text slightly to the right of the caret. With a spacing of 20, this is
          // about 4.08.
          if(info.IsNow) lblDaytime.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 4.9, 0, 0, 0);
          col0Inner1.Children.Add(lblDaytime);
          col0Layout.Children.Add(col0Inner1);

          var col0Inner2 = new StackLayout() { Spacing = 0.0, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand };
          var lblTempMax = getLayoutLabel(LabelLayout.LabelDetailViewTextBold);
          lblTempMax.HorizontalTextAlignment = TextAlignment.Start;
          lblTempMax.VerticalTextAlignment = TextAlignment.Center;
          lblTempMax.Text = info.Tempmaxc.ToString() + "°";
          col0Inner2.Children.Add(lblTempMax);
          var lblMaxIcon = getLayoutLabel(LabelLayout.LabelDetailViewTextBold);
          lblMaxIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
          lblMaxIcon.HorizontalTextAlignment = TextAlignment.End;
          lblMaxIcon.VerticalTextAlignment = TextAlignment.Center;
          lblMaxIcon.Text = FontAwesome.FACaretUp;
          // Icon glyphs get an AltText so the caret carries a readable meaning and not only a font
          // character.
          lblMaxIcon.AltText = AppResourceTexts.lblMaxTemp;
          lblMaxIcon.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 8, 0, 0, 0);
          col0Inner2.Children.Add(lblMaxIcon);
          var lblTempMin = getLayoutLabel(LabelLayout.LabelDetailViewText); 
          lblTempMin.HorizontalTextAlignment = TextAlignment.Start;
          lblTempMin.VerticalTextAlignment = TextAlignment.Center;
          lblTempMin.Text = info.Tempminc.ToString() + "°";
          lblTempMin.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
          col0Inner2.Children.Add(lblTempMin);
          var lblMinIcon = getLayoutLabel(LabelLayout.LabelDetailViewText);
          lblMinIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
          lblMinIcon.HorizontalTextAlignment = TextAlignment.End;
          lblMinIcon.VerticalTextAlignment = TextAlignment.Center;
          lblMinIcon.Text = FontAwesome.FACaretDown;
          lblMinIcon.AltText = AppResourceTexts.lblMinTemp;
          lblMinIcon.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 8, 0, 0, 0);
          col0Inner2.Children.Add(lblMinIcon);
          col0Layout.Children.Add(col0Inner2);
          // Column 0 holds two stacked lines: time of day, then maximum and minimum temperature
          // with their carets.
          itemLayout.Add(col0Layout, 0, 0);

          /* Zweite Spalte mit Wettericon */
          var lblWeatherIcon = getLayoutLabel(LabelLayout.LabelGemeindeStart);
          lblWeatherIcon.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
          lblWeatherIcon.Text = info.FontChar;
          lblWeatherIcon.AltText = info.Wettername;
          // The icon colour is bound to the theme colour rather than set once, so it follows later
          // theme changes.
          lblWeatherIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorDetailText"));
          lblWeatherIcon.HorizontalOptions = LayoutOptions.CenterAndExpand;
          lblWeatherIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
          itemLayout.Add(lblWeatherIcon, 1, 0);

          /* Dritte Spalte mit Wind und Regen */
          var col2Layout = new StackLayout() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End };
          var col2Inner1 = new StackLayout() { Spacing = 0.0, Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand };
          var lblWind = getLayoutLabel(LabelLayout.LabelDetailViewTextBold);
          lblWind.HorizontalTextAlignment = TextAlignment.End;
          lblWind.VerticalTextAlignment = TextAlignment.Center;
          // Visible wind text and AltText both show the speed; the AltText adds the word Wind
          // before it.
          lblWind.Text = info.Wind.ToString() + " km/h";
          lblWind.AltText = "Wind " + info.Wind.ToString() + " km/h";
          col2Inner1.Children.Add(lblWind);
          var lblWindDirection = getLayoutLabel(LabelLayout.LabelDetailViewText);
          lblWindDirection.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
          lblWindDirection.HorizontalTextAlignment = TextAlignment.End;
          lblWindDirection.VerticalTextAlignment = TextAlignment.Center;
          lblWindDirection.Text = FontAwesome.FALocationArrow;
          lblWindDirection.AltText = info.Winddirectionname;
          // Fixing the width to the font size gives the rotated arrow a square slot, so rotation
          // does not change the row's width.
          lblWindDirection.WidthRequest = lblWindDirection.FontSize;
          // The stored direction is offset by 135 degrees before rotating the arrow glyph.
          // Directions of 0 and 180 give rotations of 135 and 315.
          lblWindDirection.Rotation = info.Winddirection + 135;
          // For rotations strictly between 113 and 157, such as 135, the pivot moves up to 0.4.
          // For rotations between 293 and 337, such as 315, it moves down to 0.6. A direction of
          // 300 gives 435, which matches neither range, so the default anchor stays.
          if (lblWindDirection.Rotation > 113 && lblWindDirection.Rotation < 157)
            lblWindDirection.AnchorY = 0.4;
          else if (lblWindDirection.Rotation > 293 && lblWindDirection.Rotation < 337)
            lblWindDirection.AnchorY = 0.6;
          lblWindDirection.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
          col2Inner1.Children.Add(lblWindDirection);
          var col2Inner2 = new StackLayout() { Spacing = 0.0, Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand };
          var lblPrecipitation = getLayoutLabel(LabelLayout.LabelDetailViewText);
          lblPrecipitation.HorizontalTextAlignment = TextAlignment.End;
          lblPrecipitation.VerticalTextAlignment = TextAlignment.Center;
          lblPrecipitation.Text = info.Precipitation.ToString() + " mm";
          col2Inner2.Children.Add(lblPrecipitation);
          var lblPrecipitationIcon = getLayoutLabel(LabelLayout.LabelDetailViewText);
          lblPrecipitationIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
          lblPrecipitationIcon.HorizontalTextAlignment = TextAlignment.End;
          lblPrecipitationIcon.VerticalTextAlignment = TextAlignment.Center;
          lblPrecipitationIcon.Text = FontAwesome.FATint;
          lblPrecipitationIcon.AltText = info.Precipitationtext;
          // The rain icon borrows the wind arrow's font size for its width and padding, so both
          // icons line up in the right column.
          lblPrecipitationIcon.WidthRequest = lblWindDirection.FontSize;
          lblPrecipitationIcon.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
          // Adds right padding of a quarter of that font size.
          lblPrecipitationIcon.Padding = new Thickness(0, 0, lblWindDirection.FontSize * 0.25, 0);
          col2Inner2.Children.Add(lblPrecipitationIcon);
          col2Layout.Children.Add(col2Inner1);
          col2Layout.Children.Add(col2Inner2);
          // Column 2 stacks the wind line above the rain line, both aligned to the right edge.
          itemLayout.Add(col2Layout, 2, 0);

          // Each weather entry becomes one content container. The counter advances after it is
          // added, so the header check sees the index of the current row.
          addContainer(ContainerType.Content, itemLayout, true, true, false);
          ++i;
        }

        /* Copyright-Hinweis */
        var lblCopyright = getLayoutLabel(LabelLayout.LabelDetailViewText);
        lblCopyright.Text = "© UBIMET GmbH";
        lblCopyright.HorizontalTextAlignment = TextAlignment.End;
        addContainer(ContainerType.Content, lblCopyright, true, true, false);
      }
    }
  }
}

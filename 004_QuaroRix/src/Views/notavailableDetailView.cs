/*
 * Builds a confirmation screen with a centred image, a heading, an explanatory text and a
 * question, followed by Yes and No buttons. loadDetailData does all of the layout. Yes calls the
 * connection's setNotavailable and records a success in Preferences under a key built from
 * connection.Gnr, so a repeat tap for the same Gnr shows the refusal dialog instead of sending a
 * second request. No returns through the base class's OnGoBack.
 */
using QuaroRix.Texts;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.BelraZo;

namespace QuaroRix.Views
{
    public class notavailableDetailView : MasterDetailView
    {
        private busyIndicatorView busyIndicator;

        private notAvailable itemData { get; set; }

        public notavailableDetailView(busyIndicatorView busyIndicator)
        : base(false, AppResourceTexts.lblNachrichtencenterMehr, useNavigationBar: true)
        {
            this.busyIndicator = busyIndicator;
        }


        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            var headerTitle = "";
              
            headerTitle = AppResourceTexts.lblNachrichtencenterMehr;

            base.LoadStartElements(null, headerTitle, null, false, false, true);

            // On platforms other than iOS, the alt text gets the sprbildfor resource and a space
            // in front of the shared text.
            var image = new TaggedImage() { Source = ImageSource.FromFile("irismehr.png"),  AltText = (DeviceInfo.Platform!= DevicePlatform.iOS? AppResourceTexts.sprbildfor + " " : "")  + AppResourceTexts.lblNotAvailableTextTxt };
            image.HorizontalOptions = LayoutOptions.Center;
            // The image width is half of the current container height minus the top bar height,
            // and the height keeps a 0.8 ratio to it. For example, a container of 800 and a top
            // bar of 60 give a width of 370 and a height of 296. The button grid below reuses this
            // width.
            image.WidthRequest = (LayoutDimensions.Instance.appContainerHeightCurrent - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar))  / 2;
            image.HeightRequest = image.WidthRequest * 0.8;

            addContainer(MasterDetailView.ContainerType.FullWidth, image, false,true,false);


            var st = new StackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
            };


            var headerLab = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle,useSemHeadsingLevel: false);
            headerLab.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            // The text colour is bound to ThemeColor.ColorPrimary rather than copied, so it
            // follows later changes of that property. Heading level 2 is set by hand below because
            // the label is built with useSemHeadsingLevel false.
            headerLab.SetBinding(Label.TextColorProperty, (Microsoft.Maui.Controls.BindingBase)ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorPrimary)));
            headerLab.Text = AppResourceTexts.lblNotAvailableTextHdr;
            SemanticProperties.SetHeadingLevel(headerLab, SemanticHeadingLevel.Level2);


            var Lab = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText,useSemHeadsingLevel: false);
            Lab.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Lab.Text = AppResourceTexts.lblNotAvailableTextTxt;


            var Lab2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold,useSemHeadsingLevel: false);
            Lab2.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Lab2.Text = AppResourceTexts.lblNotAvailableSendQuestion;

            st.Children.Add(headerLab);
            st.Children.Add(Lab);
            st.Children.Add(Lab2);
            addContainer(MasterDetailView.ContainerType.Content, st, true ,true);

            var YesButton = new TorreviaIconButton(AppResourceTexts.btnYes, FontAwesome.FACheckCircle);
            YesButton.Tapped += async (s, e) =>
              {

                  // The tap is refused when there is no connection or when the stored value
                  // already equals Gnr. The int.MinValue default means an unwritten key does not
                  // match: for Gnr 1234 the first read returns int.MinValue, and reads after a
                  // success return 1234. The sibling views use the same key format, so a success
                  // in any of them blocks all three.
                  if (connection == null || Preferences.Get("notavailable_" + connection.Gnr, int.MinValue) == connection.Gnr) 
                  {
                      App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotPossible, App.MessageBoxButtons.Ok, null);
                  }
                  else
                  {
                      if (await connection.setNotavailable())
                      {
                          // This is written only when setNotavailable returns true, so a false
                          // result leaves the key unset and a later tap sends the request again.
                          Preferences.Set("notavailable_" + connection.Gnr, connection.Gnr);
                      }
                      App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotAvailable, App.MessageBoxButtons.Ok, null);
                  }
                  // The event is logged on every tap, including the refused branch.
                  App.LogEvent("moreMessage", new Dictionary<string, string>() { { "gemeinde", Tools.instanceConfig.MobileName } });

              };

            var NoButton = new TorreviaIconButton(AppResourceTexts.btnNo, FontAwesome.FATimesCircle);
            NoButton.Tapped += (s, e) =>
            {
                base.OnGoBack(e);
            };

            var buttonGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                                    {
                                        new ColumnDefinition { Width = (image.WidthRequest -  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)) /2 },
                                        new ColumnDefinition { Width = (image.WidthRequest -  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)) /2 },
                                    },
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            buttonGrid.Add(YesButton, 0, 0);
            buttonGrid.Add(NoButton, 1, 0);

            addContainer(MasterDetailView.ContainerType.Content, buttonGrid, true,false);

        }




    }
}

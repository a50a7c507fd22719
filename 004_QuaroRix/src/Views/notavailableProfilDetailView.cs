/*
 * Presents the profile variant of the Yes/No confirmation: the header uses lblBotProfil and the
 * body texts carry Tools.currentFav.Name. Everything is built in loadDetailData in display order:
 * image, text stack, then button grid. Tapping Yes issues setNotavailable on the given connection
 * unless Preferences already records a success for connection.Gnr. Tapping No goes back through
 * OnGoBack.
 */
using QuaroRix.Texts;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.BelraZo;

namespace QuaroRix.Views
{
    public class notavailableProfilDetailView : MasterDetailView
    {
        private busyIndicatorView busyIndicator;

        private notAvailable itemData { get; set; }

        public notavailableProfilDetailView(busyIndicatorView busyIndicator)
        : base(false, AppResourceTexts.lblNachrichtencenterMehr, useNavigationBar: true)
        {
            this.busyIndicator = busyIndicator;
        }


        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            var headerTitle = "";

            headerTitle = AppResourceTexts.lblBotProfil;

            base.LoadStartElements(null, headerTitle, null, false, false, true);

            // The alt text reuses lblNotAvailableTextTxt, prefixed with sprbildfor and a space on
            // every platform except iOS.
            var image = new TaggedImage() { Source = ImageSource.FromFile("irismehr.png"),  AltText = (DeviceInfo.Platform != DevicePlatform.iOS? AppResourceTexts.sprbildfor + " " : "")  + AppResourceTexts.lblNotAvailableTextTxt };
            image.HorizontalOptions = LayoutOptions.Center;
            // Half of the usable height (container height minus top bar) sets the width, and 0.8
            // of the width sets the height. For 900 and 60 that is 420 by 336.
            image.WidthRequest = (LayoutDimensions.Instance.appContainerHeightCurrent - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar)) / 2;
            image.HeightRequest = image.WidthRequest * 0.8;

            addContainer(MasterDetailView.ContainerType.FullWidth, image, false, true, false);


            var st = new StackLayout()
            {
                Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
            };

            // The inner stack nests the header and the bold line as a single item of st. st's
            // FeedSpacing8 therefore separates that group from Lab3 and Lab4, but not the two
            // lines from each other.
            var tmpv = new StackLayout();


            var headerLab = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle, useSemHeadsingLevel: false);
            headerLab.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            // This is a binding rather than a fixed colour, so the header follows
            // ThemeColor.ColorPrimary when it changes.
            headerLab.SetBinding(Label.TextColorProperty, (Microsoft.Maui.Controls.BindingBase)ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorPrimary)));
            // Tools.currentFav must be non-null here; its Name fills the placeholder of this
            // resource string and of the next two.
            headerLab.Text = String.Format(AppResourceTexts.lblNotavailableHeaderProfil,Tools.currentFav.Name);
            tmpv.Children.Add(headerLab);

            var Lab2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold, useSemHeadsingLevel: false);
            Lab2.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Lab2.Text = string.Format(AppResourceTexts.lblNotavailableTextBold, Tools.currentFav.Name);
            tmpv.Children.Add(Lab2);

            var Lab3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, useSemHeadsingLevel: false);
            Lab3.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Lab3.Text = string.Format(AppResourceTexts.lblNotavailableProfil, Tools.currentFav.Name);


            var Lab4 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold, useSemHeadsingLevel: false);
            Lab4.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            Lab4.Text = AppResourceTexts.lblNotAvailableSendQuestion;

            st.Children.Add(tmpv);
            st.Children.Add(Lab3);
            st.Children.Add(Lab4);
            addContainer(MasterDetailView.ContainerType.Content, st, true, true);

            var YesButton = new TorreviaIconButton(AppResourceTexts.btnYes, FontAwesome.FACheckCircle);
            YesButton.Tapped += async (s, e) =>
            {

                // Preferences.Get falls back to int.MinValue for an unwritten key, so only a
                // stored Gnr equal to the current one triggers the refusal. For example, after a
                // success for Gnr 42, the key notavailable_42 holds 42. The other two variants
                // write the same key.
                if (connection == null || Preferences.Get("notavailable_" + connection.Gnr, int.MinValue) == connection.Gnr)
                {
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotPossible, App.MessageBoxButtons.Ok, null);
                }
                else
                {
                    if (await connection.setNotavailable())
                    {
                        // This is skipped on a false result, which lets the next tap retry.
                        Preferences.Set("notavailable_" + connection.Gnr, connection.Gnr);
                    }
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, AppResourceTexts.dlgSucNotAvailable, App.MessageBoxButtons.Ok, null);
                }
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
                                        new ColumnDefinition { Width = (image.WidthRequest - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)) /2 },
                                        new ColumnDefinition { Width = (image.WidthRequest - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)) /2 },
                                    },
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            buttonGrid.Add(YesButton, 0, 0);
            buttonGrid.Add(NoButton, 1, 0);

            addContainer(MasterDetailView.ContainerType.Content, buttonGrid, true, false);

        }


    }


}

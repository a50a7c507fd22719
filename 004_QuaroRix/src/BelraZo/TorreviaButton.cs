/*
 * Builds a tappable rounded button from a SelveRo border that wraps a TextLabel. A tap on the
 * border calls OnTapped, which raises Tapped with this control as the sender. The label text and
 * the screen-reader description are set together, both in the constructor and in
 * ChangeButtonLabel, so they stay matched.
 */
using QuaroRix.Texts;
using static QuaroRix.LayoutSettings;

namespace QuaroRix.BelraZo
{
    public class TorreviaButton : Microsoft.Maui.Controls.ContentView
    {
        private TextLabel buttonText;
        private SelveRo buttonBorder;

        public delegate void ButtonTapped(object sender, EventArgs e);
        public event ButtonTapped Tapped;

        public TorreviaButton(string text)
        {
            buttonBorder = new SelveRo();
            // The number converts to a CornerRadius with all four corners equal, and 14 is scaled
            // by reduzeFaktor.
            buttonBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            buttonBorder.Thickness = 0;
            buttonBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorActionBar)));
            buttonBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
            buttonBorder.VerticalOptions = LayoutOptions.FillAndExpand;

            TapGestureRecognizer buttonTouched = new TapGestureRecognizer();
            // The recognizer's sender and arguments are dropped here, and OnTapped supplies its
            // own.
            buttonTouched.Tapped += (s, e) => { OnTapped(); };

            buttonText = getLayoutLabel(LabelLayout.LabelButton);
            buttonText.Text = text;

            buttonBorder.Padding = getLayoutHeight(LayoutHeight.ButtonSpacingInnerTopBottom);
            buttonBorder.GestureRecognizers.Add(buttonTouched);
            buttonBorder.Content = buttonText;
            // The screen-reader description is the button text followed by the lblSchaltfläche
            // resource string.
            SemanticProperties.SetDescription(buttonBorder, text + AppResourceTexts.lblSchaltfläche);

            Content = buttonBorder;
        }

        void OnTapped()
        {
            // Raising is skipped when nobody is subscribed. EventArgs is passed as null, so
            // handlers must not read e.
            if (Tapped != null)
                Tapped(this, null);
        }

        public void ChangeButtonLabel(string text)
        {
            // Null, empty or unchanged text is ignored. The label therefore can't be cleared
            // through this method, and repeating the same text leaves the description untouched.
            if (!String.IsNullOrEmpty(text) && text != buttonText.Text)
            {
                buttonText.Text = text;
                SemanticProperties.SetDescription(buttonBorder, text + AppResourceTexts.lblSchaltfläche);
            }
        }
    }
}

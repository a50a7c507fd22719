using QuaroRix.Converters;
using QuaroRix.Data;

namespace QuaroRix.Templates
{
    /// <summary>
    /// What all the templates share: the connection their actions use, the image converters sized
    /// for the current layout, the size of the date badges and the Clicked event through which
    /// every template reports taps and actions to its view.
    /// </summary>
    public partial class TorreviaTemplates
    {
        public delegate void Tapped(object sender, EventArgs e);
        public event Tapped Clicked;

        public Gem2GoHttpConnection connection;

        /// <summary>Set by list views, whose cards then leave out the list-only actions.</summary>
        public bool usedInList;

        public ImageSourceValueConverter imageSrcConverterFullLandscape;
        public ImageSourceValueConverter imageSrcConverterFullLandscapeDokument;
        public ImageSourceValueConverter imageSrcConverterLandscapeWithInsets;
        public ImageSourceValueConverter imageSrcConverterFullPortrait;
        public ImageSourceValueConverter imageSrcConverterFullSquare;
        public ImageSourceValueConverter imageSrcConverterFeedLogo;
        public ImageSourceValueConverter imageSrcConverterBasicFotoNoCenter;
        private ImageSourceValueConverter _imageSrcConverterBenefits;

        /// <summary>Side of the square date badge on feed cards, and of the small one on image cards.</summary>
        public double feedDateHeight;
        public double feedDateHeightSmall;

        public TorreviaTemplates()
        {
            ResetTemplate();
        }

        /// <summary>
        /// Sizes the converters and date badges from the current layout (again after the screen
        /// was turned; templates built afterwards use the new sizes). Full width is the container
        /// width without the content spacing; landscape pictures are 0.583 of it high, portrait
        /// ones 4/3 of it, square ones as high as wide.
        /// </summary>
        public void ResetTemplate()
        {
            int fullWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor
                - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight));

            imageSrcConverterFullLandscape = new ImageSourceValueConverter { PreferedWidth = fullWidth, PreferedHeight = (int)(fullWidth * .583) };
            imageSrcConverterFullLandscapeDokument = new ImageSourceValueConverter { PreferedWidth = fullWidth, PreferedHeight = (int)(fullWidth * .583), UseCentering = false };
            int insetWidth = (int)(fullWidth - 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
            imageSrcConverterLandscapeWithInsets = new ImageSourceValueConverter { PreferedWidth = insetWidth, PreferedHeight = (int)(insetWidth * .583) };
            imageSrcConverterFullPortrait = new ImageSourceValueConverter { PreferedWidth = fullWidth, PreferedHeight = (int)(fullWidth * 4.0 / 3.0) };
            imageSrcConverterFullSquare = new ImageSourceValueConverter { PreferedWidth = fullWidth, PreferedHeight = fullWidth };

            // The logo beside a feed's source name is square, twice the name's font size.
            int logo = (int)(2.0 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize);
            imageSrcConverterFeedLogo = new ImageSourceValueConverter { PreferedWidth = logo, PreferedHeight = logo, UseCentering = false };

            int listImage = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
            imageSrcConverterBasicFotoNoCenter = new ImageSourceValueConverter { PreferedWidth = listImage, PreferedHeight = listImage, UseCentering = false };

            feedDateHeight = 56 * LayoutDimensions.Instance.reduzeFaktor;
            feedDateHeightSmall = 40 * LayoutDimensions.Instance.reduzeFaktor;
        }

        /// <summary>Hands a tap or action on to the view; nothing happens without a listener.</summary>
        public void OnTapped(object sender, EventArgs e)
        {
            Clicked?.Invoke(sender, e);
        }
    }
}


/*
 * Defines a themed text span. Its text colour is bound to a shared theme object, and so is its
 * font family for the three Poppins styles, while the other styles set the family to the enum
 * name. Setting TorreviaFontSize rescales FontSize through OnPropertyChanged. AltText also
 * controls whether the span is in the accessibility tree and what semantic description it has.
 */
namespace QuaroRix
{
	public class TorreviaSpan : Span
	{
        public TorreviaSpan()
		{
            SetBinding(TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
        }

        /// <summary>
        /// Both sizes default to Double.MinValue, and a default raises no property change, so
        /// FontSize is recalculated only once TorreviaFontSize is actually assigned.
        /// </summary>
        public static readonly BindableProperty DynamicCustomFontSizeProperty = BindableProperty.Create("DynamicCustomFontSize", typeof(double), typeof(TorreviaSpan), Double.MinValue);

        /// <summary>
        /// OnPropertyChanged compares against this registered name, so the check matches this
        /// string rather than the CLR property name.
        /// </summary>
        public static readonly BindableProperty TorreviaFontSizeProperty = BindableProperty.Create("TorreviaFontSizeProperty", typeof(double), typeof(TorreviaSpan), Double.MinValue);

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Any exception from the scaling or from the base handler is caught and discarded, so
            // a property change never throws from here.
            try
            {
                // Only TorreviaFontSize drives FontSize; DynamicCustomFontSize is stored and never
                // read here.
                if (propertyName == TorreviaFontSizeProperty.PropertyName)
                {
                    // Example: a scaling of 1.2, a TorreviaFontSize of 14 and a factor of 1.0 give
                    // a FontSize of 16.8. The resulting FontSize change re-enters this method but
                    // fails the name check, so it does not recurse.
                    FontSize = (LayoutSettings.getFontScaling() * TorreviaFontSize * LayoutDimensions.Instance.fontSkaleFaktor);
                }

                base.OnPropertyChanged(propertyName);
            }
            catch (Exception exp)
            { }
        }

        public enum FontStyle
        {
            PoppinsRegular,
            PoppinsBold,
            PoppinsItalic,
            FontAwesomeBrands,
            FontAwesomeRegular,
            FontAwesomeSolid,
            FontAwesomeLight,
            FontAwesomeSharpLight,
            FontAwesomeSharpRegular,
            FontAwesomeSharpSolid
        }

        public FontStyle CustomFont
        {
            get
            {
                FontStyle result = FontStyle.PoppinsRegular;
                // When FontFamily is null or is not an enum name, TryParse sets result to
                // PoppinsRegular, the zero value.
                Enum.TryParse(FontFamily, out result);
                return result;
            }
            set
            {
                switch (value)
                {
                    case FontStyle.PoppinsRegular:
                        SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Regular)));
                        break;
                    case FontStyle.PoppinsBold:
                        SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Bold)));
                        break;
                    case FontStyle.PoppinsItalic:
                        SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Italic)));
                        break;
                    // The remaining styles store the enum name itself, so FontAwesomeSolid becomes
                    // "FontAwesomeSolid", which the getter parses back.
                    default:
                        FontFamily = value.ToString();
                        break;
                }
            }
        }

        public double DynamicCustomFontSize
        {
            get { return (double)GetValue(DynamicCustomFontSizeProperty); }
            set { SetValue(DynamicCustomFontSizeProperty, value); }
        }

        public double TorreviaFontSize
        {
            get { return (double)GetValue(TorreviaFontSizeProperty); }
            set { SetValue(TorreviaFontSizeProperty, value); }
        }

        public static readonly BindableProperty AltTextProperty =
            BindableProperty.Create("AltText", typeof(string), typeof(TorreviaSpan), default(string));

        public string AltText
        {
            get => (string)GetValue(AltTextProperty);
            // Only assignments through this setter run this logic; setting AltTextProperty
            // directly or through a binding stores the value without it.
            set
            {
                if (value != null)
                {
                    AutomationProperties.SetIsInAccessibleTree(this, true);
                }
                else
                {
                    AutomationProperties.SetIsInAccessibleTree(this, false);
                }

                // On Android, when AltText begins with Text, every occurrence of Text is removed,
                // so Text "Save" with AltText "Save file" gives the description " file".
                if (DeviceInfo.Platform == DevicePlatform.Android &&
                    value != null && !String.IsNullOrEmpty(Text) && value.StartsWith(Text))
                {
                    SemanticProperties.SetDescription(this, value.Replace(Text, ""));
                }
                else
                {
                    SemanticProperties.SetDescription(this, value);
                }

                SetValue(AltTextProperty, value);
            }
        }
    }
}

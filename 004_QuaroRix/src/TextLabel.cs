/*
 * Extends the MAUI Label with bindable switches for selection, font padding, HTML link clicks and
 * accessibility text, which the platform handler reads through ITextLabel. The constructor binds
 * the text color to the theme and marks the label as in the visual tree once Loaded fires.
 * OnPropertyChanged adds two reactions: trimming Text by length when AutoSizeLengthDependent is
 * set, and recomputing FontSize from TorreviaFontSize. Link taps reported by the handler arrive at
 * OnNavigate and leave through Navigate with the label as sender.
 */
using System;
using QuaroRix.Events;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using System.Runtime.CompilerServices;


namespace QuaroRix
{
    /// <summary>
    /// Label mit automatischer AccessbilityTree Zuordnung
    /// </summary>
    public class TextLabel : Label, ITextLabel
    {
        /// <summary>
        /// Set to true on Loaded; nothing in this class sets it back to false.
        /// </summary>
        public bool InVisualTree = false;

        // Declare the event for navigation
        public event NavigateTo Navigate;

        public delegate void NavigateTo(object sender, ActionLoadEventArgs e);

        // This method will be called to raise the event
        public void OnNavigate(object sender, ActionLoadEventArgs e)
        {
            // The incoming sender is dropped and the label is passed instead, so subscribers
            // always receive the TextLabel.
            if (Navigate != null)
            {
                Navigate(this, e);
            }
        }

        public bool EnableHtmlLinkClick
        {
            get { return (bool)GetValue(EnableHtmlLinkClickProperty); }
            set { SetValue(EnableHtmlLinkClickProperty, value); }
        }
        /// <summary>
        /// Default false; the Android handler installs link handling only when this is true.
        /// </summary>
        public static readonly BindableProperty EnableHtmlLinkClickProperty =
            BindableProperty.Create(nameof(EnableHtmlLinkClick), typeof(bool), typeof(TextLabel), false,
            BindingMode.OneWay);

        public static readonly BindableProperty SelectableProperty =
            BindableProperty.Create(nameof(Selectable), typeof(bool), typeof(TextLabel), false,
            BindingMode.OneWay);
     
        public static readonly BindableProperty EnableFontPaddingProperty =
            BindableProperty.Create(nameof(EnableFontPadding), typeof(bool), typeof(TextLabel), false
                , defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SemanticHeaderProperty =
            BindableProperty.Create(nameof(SemanticHeader), typeof(SemanticHeadingLevel), typeof(TextLabel), SemanticHeadingLevel.None,
            BindingMode.OneWay);
        public static readonly BindableProperty SemanticDescriptionProperty =
            BindableProperty.Create(nameof(SemanticDescription), typeof(string), typeof(TextLabel), null,
            BindingMode.OneWay);

        public TextLabel() : base()
        {

            // Text color is bound to ThemeColor's ColorBlack entry rather than assigned once.
            this.SetBinding(TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.ColorBlack)));
            Loaded += (s, e) =>
            {
                InVisualTree = true;
            };
           
        }
        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // On a Text change with AutoSizeLengthDependent set, the header layout's font size
            // decides what happens. For text over 22 characters and a positive size, Text becomes
            // its first 22 characters plus "..."; otherwise FontSize takes that size. A
            // 30-character text becomes 25 characters, and the nested change produces the same
            // string, so no further change is raised.
            if(AutoSizeLengthDependent && propertyName == TextProperty.PropertyName) 
            {
                var labelSize = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader, null, false).FontSize;
                if (Text != null && Text.Length > 22 && labelSize > 0)
                {
                    Text = Text.Substring(0, 22) + "...";
                }
                else
                {
                    FontSize = labelSize;
                }
            }
            // The base notification sits inside the try, so an exception in the scaling step skips
            // it and is dropped.
            try
            {
                
                if(propertyName == TorreviaFontSizeProperty.PropertyName) 
                {
                    // Scaled size is app scaling × TorreviaFontSize × layout factor, e.g. 1.2 × 14
                    // × 1.0 = 16.8.
                    FontSize = LayoutSettings.getFontScaling() * TorreviaFontSize * LayoutDimensions.Instance.fontSkaleFaktor;
                }
                base.OnPropertyChanged(propertyName);
            }
            catch (Exception e)
            {

            }

        }

        public bool Selectable
        {
            get { return (bool)GetValue(SelectableProperty); }
            set { SetValue(SelectableProperty, value); }
        }

        public bool EnableFontPadding
        {
            get { return (bool)GetValue(EnableFontPaddingProperty); }
            set { SetValue(EnableFontPaddingProperty, value); }
        }

        public FontStyle CustomFont
        {
            get
            {
                // The getter parses FontFamily as an enum name and falls back to PoppinsRegular if
                // it is not one. A FontAwesome value set here stores its own name, e.g.
                // FontAwesomeSolid, so it reads back unchanged.
                FontStyle returnFontStyle = FontStyle.PoppinsRegular;

                if (Enum.TryParse(FontFamily, out returnFontStyle))
                {
                    return returnFontStyle;
                }
                return FontStyle.PoppinsRegular;
            }
            set
            {
                // The three Poppins styles bind FontFamily to ThemeFont entries; every other style
                // writes its enum name as the family.
                switch (value)
                {
                    case FontStyle.PoppinsRegular:
                        this.SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding(nameof(ThemeFont.Regular)));
                        break;
                    case FontStyle.PoppinsBold:
                        this.SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding(nameof(ThemeFont.Bold)));
                        break;
                    case FontStyle.PoppinsItalic:
                        this.SetBinding(FontFamilyProperty, ThemeFont.Instance.GetBinding(nameof(ThemeFont.Italic)));
                        break;
                    default:
                        FontFamily = value.ToString();
                        break;
                }
            }
        }


        public static readonly BindableProperty DynamicCustomFontSizeProperty =
            BindableProperty.Create(nameof(DynamicCustomFontSize), typeof(double), typeof(TextLabel), double.MinValue);

        public double DynamicCustomFontSize
        {
            get => (double)GetValue(DynamicCustomFontSizeProperty);
            set => SetValue(DynamicCustomFontSizeProperty, value);
        }

        /// <summary>
        /// A plain property without change notification. It is checked only when Text changes, so
        /// setting it after Text has no effect until the next Text change.
        /// </summary>
        public bool AutoSizeLengthDependent { get; set; }

        /// <summary>
        /// Registered under the name of the property field, not of TorreviaFontSize; the
        /// PropertyName check in OnPropertyChanged uses this same name.
        /// </summary>
        public static readonly BindableProperty TorreviaFontSizeProperty =
            BindableProperty.Create(nameof(TorreviaFontSizeProperty), typeof(double), typeof(TextLabel), double.MinValue);

        /// <summary>
        /// Setting this triggers the FontSize recomputation in OnPropertyChanged; the stored value
        /// is the unscaled base size, and its default is double.MinValue.
        /// </summary>
        public double TorreviaFontSize
        {
            get => (double)GetValue(TorreviaFontSizeProperty);
            set => SetValue(TorreviaFontSizeProperty, value);
        }

        /// <summary>
        /// CustomFont resolves only the first three names through ThemeFont bindings; it uses the
        /// rest directly as family names.
        /// </summary>
        public enum FontStyle
        {
            PoppinsRegular, PoppinsBold, PoppinsItalic,
            FontAwesomeBrands, FontAwesomeRegular, FontAwesomeSolid, FontAwesomeLight,

        }

        #region Acessiblilty
               
        public static readonly BindableProperty AltTextProperty =
            BindableProperty.Create(nameof(AltText), typeof(string), typeof(TextLabel), null
            , BindingMode.OneWay);

        /// <summary>
        /// The accessibility side effects run only in this setter; a binding or SetValue on
        /// AltTextProperty stores the value without them.
        /// </summary>
        public string AltText
        {
            get => (string)GetValue(AltTextProperty);
            set
            {
                // The label joins the accessibility tree only for non-null alt text.
                AutomationProperties.SetIsInAccessibleTree(this, value != null);
                // On Android, if the alt text starts with Text, every occurrence of Text is
                // removed before it becomes the description: Text "Save" and AltText "Save file"
                // give " file". Otherwise the full value is used.
                if (DeviceInfo.Platform == DevicePlatform.Android && value != null && !string.IsNullOrEmpty(Text) && value.StartsWith(Text))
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

        /// <summary>
        /// As with AltText, the heading level reaches SemanticProperties only through this setter.
        /// </summary>
        public SemanticHeadingLevel SemanticHeader
        {
            get { return (SemanticHeadingLevel)GetValue(SemanticHeaderProperty); }
            set
            {
                SetValue(SemanticHeaderProperty, value);
                SemanticProperties.SetHeadingLevel(this, value);
            }
        }

        /// <summary>
        /// Writes the same SemanticProperties description as AltText, so whichever setter ran last
        /// decides what is announced.
        /// </summary>
        public string SemanticDescription
        {
            get { return (string)GetValue(SemanticDescriptionProperty); }
            set
            {
                SetValue(SemanticDescriptionProperty, value);
                SemanticProperties.SetDescription(this, value);
            }
        }

        #endregion
        #region override
        /// <summary>
        /// These explicit ITextLabel members forward to the Label's own properties, so the handler
        /// mapper reads the values the label already holds.
        /// </summary>
        int ITextLabel.MaxLines
        {
            get
            {
                return base.MaxLines;
            }
            set
            {
                base.MaxLines = value;
            }
        }

        LineBreakMode ITextLabel.LineBreakMode
        {
            get
            {
                return base.LineBreakMode;
            }
            set
            {
                base.LineBreakMode = value;
            }
        }
        TextType ITextLabel.TextType
        {
            get
            {
                return base.TextType;
            }
            set
            {
                base.TextType = value;
            }
        }

        #endregion
    }
}

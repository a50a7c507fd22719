using System.Text.RegularExpressions;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A text field with a title line above the input (the placeholder, once text is present) and
    /// an underline that turns to the error colour while HasError is set. A required field marks
    /// itself as erroneous when isInputInvalid finds it empty.
    /// </summary>
    public class TorreviaMaterialTextField : ContentView
    {
        public enum TorreviaMaterialInputType
        {
            Default,
            Email,
            Telephone,
            Password,
            Numeric,
            Url
        }

        public Entry input;
        private readonly TextLabel title;
        private readonly BoxView line;
        private readonly bool isRequired;
        private readonly bool showTitle;
        private bool hasError;
        private TorreviaMaterialInputType inputType;

        /// <summary>
        /// Set before clearing the text, so the emptied field is taken as fresh and not shown as
        /// an error; the next edit resets it.
        /// </summary>
        public bool init;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public TorreviaMaterialTextField() : this(false, false)
        {
        }

        public TorreviaMaterialTextField(bool isRequired, bool showTitle)
        {
            this.isRequired = isRequired;
            this.showTitle = showTitle;

            title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            title.IsVisible = false;

            input = new Entry { BackgroundColor = Colors.Transparent };
            input.SetBinding(Entry.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            input.TextChanged += (s, e) =>
            {
                if (!init && hasError && !string.IsNullOrWhiteSpace(e.NewTextValue))
                    HasError = false;
                init = false;
                UpdateTitle();
                TextChanged?.Invoke(this, e);
            };

            line = new BoxView { HeightRequest = 1 };

            var layout = new VerticalStackLayout { Spacing = 0 };
            layout.Children.Add(title);
            layout.Children.Add(input);
            layout.Children.Add(line);
            Content = layout;
            UpdateLine();
        }

        public string Placeholder
        {
            get => input.Placeholder;
            set
            {
                input.Placeholder = isRequired && !string.IsNullOrEmpty(value) ? value + " *" : value;
                title.Text = input.Placeholder;
                UpdateTitle();
            }
        }

        public string Text
        {
            get => input.Text;
            set => input.Text = value;
        }

        /// <summary>The text without leading and trailing blanks; setting it sets the text.</summary>
        public string TextValue
        {
            get => (input.Text ?? "").Trim();
            set => input.Text = value;
        }

        public double FontSize
        {
            get => input.FontSize;
            set => input.FontSize = value;
        }

        public ReturnType ReturnType
        {
            get => input.ReturnType;
            set => input.ReturnType = value;
        }

        public bool Disabled
        {
            get => !input.IsEnabled;
            set => input.IsEnabled = !value;
        }

        public TorreviaMaterialInputType InputType
        {
            get => inputType;
            set
            {
                inputType = value;
                input.IsPassword = value == TorreviaMaterialInputType.Password;
                input.Keyboard = value switch
                {
                    TorreviaMaterialInputType.Email => Keyboard.Email,
                    TorreviaMaterialInputType.Telephone => Keyboard.Telephone,
                    TorreviaMaterialInputType.Numeric => Keyboard.Numeric,
                    TorreviaMaterialInputType.Url => Keyboard.Url,
                    _ => Keyboard.Default
                };
            }
        }

        public bool HasError
        {
            get => hasError;
            set
            {
                hasError = value;
                UpdateLine();
            }
        }

        /// <summary>
        /// True when the trimmed text is empty or does not match the pattern; Value gets the
        /// trimmed text (null when empty). A required field shows the error state then.
        /// </summary>
        public bool isInputInvalid(string validationExpression, out string Value)
        {
            Value = string.IsNullOrWhiteSpace(input.Text) ? null : input.Text.Trim();
            bool invalid = string.IsNullOrEmpty(Value) || !Regex.IsMatch(Value, validationExpression);
            if (isRequired)
                HasError = invalid;
            return invalid;
        }

        private void UpdateTitle()
        {
            title.IsVisible = showTitle && !string.IsNullOrEmpty(input.Text) && !string.IsNullOrEmpty(title.Text);
        }

        private void UpdateLine()
        {
            line.SetBinding(BoxView.ColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(hasError ? nameof(ThemeColor.ColorError) : nameof(ThemeColor.ColorGrays200)));
        }
    }
}

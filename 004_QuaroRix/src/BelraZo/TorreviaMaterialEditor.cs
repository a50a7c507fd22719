using System.Text.RegularExpressions;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The multi-line counterpart of TorreviaMaterialTextField: an Editor that grows with its text,
    /// with the same title, error underline and validation.
    /// </summary>
    public class TorreviaMaterialEditor : ContentView
    {
        public Editor input;
        private readonly TextLabel title;
        private readonly BoxView line;
        private readonly bool isRequired;
        private readonly bool showTitle;
        private bool hasError;

        /// <summary>Set before clearing the text, so the emptied editor is not shown as an error.</summary>
        public bool init;

        public TorreviaMaterialEditor(bool isRequired, bool showTitle)
        {
            this.isRequired = isRequired;
            this.showTitle = showTitle;

            title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            title.IsVisible = false;

            input = new Editor { AutoSize = EditorAutoSizeOption.TextChanges, BackgroundColor = Colors.Transparent };
            input.SetBinding(Editor.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            input.TextChanged += (s, e) =>
            {
                if (!init && hasError && !string.IsNullOrWhiteSpace(e.NewTextValue))
                    SetError(false);
                init = false;
                title.IsVisible = showTitle && !string.IsNullOrEmpty(e.NewTextValue) && !string.IsNullOrEmpty(title.Text);
            };

            line = new BoxView { HeightRequest = 1 };

            var layout = new VerticalStackLayout { Spacing = 0 };
            layout.Children.Add(title);
            layout.Children.Add(input);
            layout.Children.Add(line);
            Content = layout;
            SetError(false);
        }

        public string Placeholder
        {
            get => input.Placeholder;
            set
            {
                input.Placeholder = isRequired && !string.IsNullOrEmpty(value) ? value + " *" : value;
                title.Text = input.Placeholder;
            }
        }

        public string Text
        {
            get => input.Text;
            set => input.Text = value;
        }

        /// <summary>
        /// True when the trimmed text is empty or does not match the pattern; Value gets the
        /// trimmed text (null when empty).
        /// </summary>
        public bool isInputInvalid(string validationExpression, out string Value)
        {
            Value = string.IsNullOrWhiteSpace(input.Text) ? null : input.Text.Trim();
            bool invalid = string.IsNullOrEmpty(Value) || !Regex.IsMatch(Value, validationExpression);
            if (isRequired)
                SetError(invalid);
            return invalid;
        }

        private void SetError(bool value)
        {
            hasError = value;
            line.SetBinding(BoxView.ColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(value ? nameof(ThemeColor.ColorError) : nameof(ThemeColor.ColorGrays200)));
        }
    }
}

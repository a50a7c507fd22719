/*
 * Builds a collapsible section by assembling a four-column header grid in the constructor and
 * handing it, with the content, to the toolkit Expander. The base ExpandedChanged event drives
 * ShowState, which swaps the chevron glyph, and is then passed on as Expanded with the same
 * arguments. The badge and chevron labels are kept as fields so that BadgeText and ShowState can
 * change them after construction. IsExpanded is set only after the handler is attached, and
 * ShowState is then called directly, so the first chevron matches hasExpanded either way.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// An expander with the app's header: optional icon, title, optional subtitle and badge text,
    /// and a chevron that shows the state. Content is the part that opens; Expanded is raised
    /// after each change.
    /// </summary>
    public class TorreviaExpander : Expander
    {
        /// <summary>
        /// Handlers receive the base event's arguments and run after the chevron glyph has already
        /// been updated.
        /// </summary>
        public event EventHandler<ExpandedChangedEventArgs> Expanded;

        private readonly FontAwesomeIconTextLabel arrow;
        private readonly TextLabel badge;

        public TorreviaExpander(string faIcon, string header, View content = null, bool hasExpanded = false, bool hideArrow = false,
            LayoutSettings.LabelLayout headerLayout = LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout faLabelLayout = LayoutSettings.IconTextLabelLayout.None,
            string headerTextColor = null, string subTitle = null, string badgeText = null)
        {
            // Columns are 0 icon, 1 titles taking the remaining width, 2 badge and 3 chevron.
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
            };

            if (!string.IsNullOrEmpty(faIcon))
            {
                // Passing IconTextLabelLayout.None means the solid detail icon style is used; the
                // title below falls back the same way to LabelDetailIconItem.
                var icon = LayoutSettings.getFontAwesomeIconsLabel(faLabelLayout != LayoutSettings.IconTextLabelLayout.None ? faLabelLayout : LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIcon, null);
                icon.Text = faIcon;
                icon.VerticalTextAlignment = TextAlignment.Center;
                // The icon and chevron are kept out of the accessibility tree; the header grid
                // carries the spoken description instead.
                AutomationProperties.SetIsInAccessibleTree(icon, false);
                headerGrid.Add(icon, 0, 0);
            }

            var titles = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
            var title = LayoutSettings.getLayoutLabel(headerLayout != LayoutSettings.LabelLayout.None ? headerLayout : LayoutSettings.LabelLayout.LabelDetailIconItem, null, false);
            title.Text = header;
            // headerTextColor is a ThemeColor property name that is bound to, not a literal colour
            // value.
            if (!string.IsNullOrEmpty(headerTextColor))
                title.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(headerTextColor));
            titles.Children.Add(title);
            if (!string.IsNullOrEmpty(subTitle))
            {
                var sub = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItemSub, null, false);
                sub.Text = subTitle;
                titles.Children.Add(sub);
            }
            headerGrid.Add(titles, 1, 0);

            // The badge is created even when badgeText is empty, so BadgeText can fill it in
            // later.
            badge = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItemSub, null, false);
            badge.VerticalTextAlignment = TextAlignment.Center;
            // Going through the property makes the initial visibility follow the same rule as
            // later updates.
            BadgeText = badgeText;
            headerGrid.Add(badge, 2, 0);

            arrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow, null);
            arrow.VerticalTextAlignment = TextAlignment.Center;
            // hideArrow only hides the chevron; ShowState keeps updating its glyph regardless.
            arrow.IsVisible = !hideArrow;
            AutomationProperties.SetIsInAccessibleTree(arrow, false);
            headerGrid.Add(arrow, 3, 0);
            // For example, header "Opening hours" with subTitle "Today" is read as "Opening hours
            // Today". The badge text is never part of the description.
            SemanticProperties.SetDescription(headerGrid, string.IsNullOrEmpty(subTitle) ? header : header + " " + subTitle);

            ExpandedChanged += (s, e) =>
            {
                ShowState();
                Expanded?.Invoke(this, e);
            };

            Header = headerGrid;
            Content = content;
            IsExpanded = hasExpanded;
            // This covers the case where assigning IsExpanded raised no change, for example
            // hasExpanded false on an already collapsed expander.
            ShowState();
        }

        /// <summary>
        /// Null or empty text hides the badge, and any non-empty text shows it.
        /// </summary>
        public string BadgeText
        {
            get => badge.Text;
            set
            {
                badge.Text = value;
                badge.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        private void ShowState()
        {
            arrow.Text = IsExpanded ? FontAwesome.FAChevronUp : FontAwesome.FAChevronDown;
        }
    }
}

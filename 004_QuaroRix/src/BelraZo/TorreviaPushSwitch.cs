/*
 * Builds a settings row that pairs a text label, and optionally a sub-text line below it, with
 * either an on/off switch or a tap-to-choose value picker on the right. A list of more than one
 * filter object selects picker mode: the current choice is shown as text with a chevron, and a tap
 * passes a TorreviaComboFilter to OnSwitchContent, whose Tapped event writes back selectedObj and
 * raises SelectedObjChanged. Otherwise a Switch is built, seeded from a single object if one is
 * given, and its changes surface through Toogled. The IsToggled property and SetToggled act only
 * in switch mode; pushSwitch stays null in picker mode.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Views;

namespace QuaroRix.BelraZo
{
    public class TorreviaPushSwitch : ViewContainer
    {
        public delegate void PushSwitched(object sender, ToggledEventArgs e);
        public event PushSwitched Toogled;

        public delegate void SelectedObjChange(object sender, ObjectEventArgs e);
        public event SelectedObjChange SelectedObjChanged;

        /// <summary>
        /// Holds the chosen entry. In picker mode it is the selected item, replaced on each
        /// accepted combo tap. In switch mode it is the single object if exactly one was passed,
        /// and null otherwise.
        /// </summary>
        public TorreviaFilterObj selectedObj;

        private Switch pushSwitch;
        /// <summary>
        /// Set only while the IsToggled setter writes the switch, so that programmatic changes do
        /// not raise Toogled.
        /// </summary>
        private bool ignoreEvent;

        /// <summary>
        /// Column 0 stretches for the label and sub-text, and column 1 sizes to the control. The
        /// objects list decides the mode: null, empty or one entry gives a switch, and two or more
        /// give the picker. In picker mode the list's IsSelected flags may be changed here.
        /// </summary>
        public TorreviaPushSwitch(string text, List<TorreviaFilterObj> objects = null, bool closeOnTap = false, TapGestureRecognizer tgr = null, TextLabel subText = null)
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

            TextLabel textLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
            textLabel.Text = text;
            grid.Add(textLabel, 0, 0);

            if (subText != null)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Sub-text goes in a second row of column 0, and the right-hand control later
                // spans both rows.
                grid.Add(subText, 0, grid.RowDefinitions.Count - 1);
            }

            if (objects != null && objects.Count > 1)
            {
                // Ensures one entry is selected by marking the first when none is. The list holds
                // at least two entries here, so FirstOrDefault returns an item.
                if (!objects.Any(a => a.IsSelected))
                {
                    objects.FirstOrDefault().IsSelected = true;
                }

                selectedObj = objects.FirstOrDefault(f => f.IsSelected);

                TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitchSub);

                bool isTgrExternal = false;

                // A caller-supplied recognizer is wired to open the picker but is not attached to
                // this row, so the caller decides which view receives the tap. A new one is
                // attached to the value layout below.
                if (tgr == null)
                {
                    tgr = new TapGestureRecognizer();
                }
                else
                {
                    isTgrExternal = true;
                }

                tgr.Tapped += (object s, TappedEventArgs e) =>
                {
                    // A new combo is built on every tap from the same objects list, so it reflects
                    // whatever flags the list holds at that time.
                    TorreviaComboFilter filter = new TorreviaComboFilter(objects);
                    filter.Tapped += (object comboBoxSender, ObjectEventArgs comboBoxEventArgs) =>
                    {
                        // Only an exact TorreviaFilterObj is taken. Subclasses and null leave the
                        // current choice and label unchanged.
                        if (comboBoxEventArgs != null && comboBoxEventArgs.SelectedObject != null && comboBoxEventArgs.SelectedObject.GetType() == typeof(TorreviaFilterObj))
                        {
                            selectedObj = (TorreviaFilterObj)comboBoxEventArgs.SelectedObject;

                            lbl.Text = selectedObj.Text;

                            SelectedObjChanged?.Invoke(comboBoxSender, comboBoxEventArgs);
                        }

                        // With closeOnTap, any tap, including one rejected by the type check
                        // above, calls OnSwitchContent with empty args.
                        if (closeOnTap)
                        {
                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
                        }
                    };

                    OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs() { Meldung = text, Content = filter });
                };

                StackLayout layout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                };

                if (!isTgrExternal)
                {
                    layout.GestureRecognizers.Add(tgr);
                }

                lbl.HorizontalTextAlignment = TextAlignment.End;

                // The step above has already selected at least one entry, so the label starts with
                // that entry's text.
                if (objects.Any(a => a.IsSelected))
                {
                    lbl.Text = objects.FirstOrDefault(a => a.IsSelected).Text;
                }
                else
                {
                    lbl.Text = objects.FirstOrDefault(a => a.IsSelected).Text;
                }

                FontAwesomeIconTextLabel imgButton = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
                imgButton.Text = FontAwesome.FAChevronRight;
                imgButton.VerticalOptions = LayoutOptions.Center;
                imgButton.HorizontalOptions = LayoutOptions.End;
                imgButton.VerticalTextAlignment = TextAlignment.Center;
                imgButton.HorizontalTextAlignment = TextAlignment.End;

                // The chevron is decorative and hidden from screen readers; the label text carries
                // the value.
                AutomationProperties.SetIsInAccessibleTree(imgButton, false);

                layout.Children.Add(lbl);
                layout.Children.Add(imgButton);

                if (subText != null)
                {
                    Grid.SetRowSpan(layout, 2);
                }

                grid.Add(layout, 1, 0);
            }
            else
            {
                pushSwitch = new Switch();
                pushSwitch.HorizontalOptions = LayoutOptions.End;

                pushSwitch.SetBinding(Switch.OnColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary500"));
                pushSwitch.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));

                // Screen readers announce the switch with the row's main text.
                SemanticProperties.SetDescription(pushSwitch, textLabel.Text);

                if (objects != null && objects.Count == 1)
                {
                    // The initial state is set before the Toggled handler is attached, so seeding
                    // from the object raises no Toogled event.
                    pushSwitch.IsToggled = objects[0].IsSelected;

                    selectedObj = objects[0];
                }

                // The thumb colour follows the state: ColorPrimary when on, ColorPrimary900 when
                // off. Every change, including those made through IsToggled and SetToggled,
                // restyles the thumb before OnToogled decides whether to raise the event.
                pushSwitch.Toggled += (object s, ToggledEventArgs e) =>
                {
                    if (e.Value)
                    {
                        pushSwitch.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                    }
                    else
                    {
                        pushSwitch.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                    }

                    OnToogled(e.Value);
                };

                // The handler only runs on changes, so the initial thumb colour is set here to
                // match the seeded state.
                if (pushSwitch.IsToggled)
                {
                    pushSwitch.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                }
                else
                {
                    pushSwitch.SetBinding(Switch.ThumbColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary900"));
                }

                // On iOS the switch is wrapped with top and bottom padding of half of
                // FeedSpacing12. For example, a spacing of 12 gives 6 above and 6 below.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    VerticalStackLayout verticalStackLayout = new VerticalStackLayout();
                    verticalStackLayout.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                    verticalStackLayout.HorizontalOptions = LayoutOptions.End;
                    verticalStackLayout.Children.Add(pushSwitch);

                    if (subText != null)
                    {
                        Grid.SetRowSpan(verticalStackLayout, 2);
                    }

                    grid.Add(verticalStackLayout, 1, 0);
                }
                else
                {
                    if (subText != null)
                    {
                        Grid.SetRowSpan(pushSwitch, 2);
                    }

                    grid.Add(pushSwitch, 1, 0);
                }
            }

            Content = grid;
        }

        /// <summary>
        /// Raises Toogled with this row as sender, unless the change came through the IsToggled
        /// setter.
        /// </summary>
        private void OnToogled(bool value)
        {
            if (Toogled != null && !ignoreEvent)
            {
                Toogled(this, new ToggledEventArgs(value));
            }
        }

        private void OnSelectedObjChanged(ObjectEventArgs e)
        {
            if (SelectedObjChanged != null)
            {
                SelectedObjChanged(this, e);
            }
        }

        /// <summary>
        /// Reads false when there is no switch, as in picker mode. The setter brackets the write
        /// with ignoreEvent so listeners are not told. In picker mode it does nothing.
        /// </summary>
        public bool IsToggled
        {
            get { return pushSwitch != null && pushSwitch.IsToggled; }
            set
            {
                if (pushSwitch != null)
                {
                    ignoreEvent = true;

                    pushSwitch.IsToggled = value;

                    ignoreEvent = false;
                }
            }
        }

        /// <summary>
        /// Unlike the IsToggled setter, this leaves ignoreEvent false, so a real change raises
        /// Toogled. In picker mode it does nothing.
        /// </summary>
        public void SetToggled(bool toggled)
        {
            if (pushSwitch != null)
            {
                pushSwitch.IsToggled = toggled;
            }
        }
    }
}

/*
 * Builds a tappable filter row: a title, a label showing the current selection and an arrow icon,
 * laid out in a three-column grid and optionally framed by a SelveRo border. A tap builds a fresh
 * TorreviaCollectionView over the shared object list and passes it to OnSwitchContent inside
 * LoadBottomFullscreenSheetEventArgs, adding an apply button in multi-select mode. Selection is
 * held both in each TorreviaFilterObj's IsSelected flag and in the _selectedObjs list, which
 * SelectedItem and SelectedItems read. The tap handler and SetSelectedValue update the label and
 * raise SelectionChanged, while the Source setter only updates flags and the label. IsInputInvalid
 * paints a required, empty combo in error colors, and the tap handler restores the normal colors
 * once a real item is picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Templates;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace QuaroRix.BelraZo
{
    public class TorreviaFilterCombo : ViewContainer
    {
        /// <summary>
        /// The parameters text, isMultiselect and closeBottomSheetAfterSelect are captured by the
        /// tap handler's closures, so later changes to the matching fields do not reach it. With no
        /// objects the row still renders, but tapping it does nothing.
        /// </summary>
        public TorreviaFilterCombo(string text, List<TorreviaFilterObj> objects = null, string placeHolder = null,
                              bool isMultiselect = false, bool useBorder = false, bool closeBottomSheetAfterSelect = true,
                              Mode eMode = Mode.Default,
                              TapGestureRecognizer tgr = null, bool isRequired = false)
        {
            _objects = objects;
            _placeHolder = placeHolder;
            _isMultiselect = isMultiselect;
            _isRequired = isRequired;
            _baseLabelText = text;

            arrowRight = LayoutSettings.getFontAwesomeIconsLabel(
                LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            Grid filterGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = arrowRight.FontSize * 1.5 }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                HorizontalOptions = LayoutOptions.Fill
            };

            titel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
            // A required combo gets an asterisk after its title, while _baseLabelText keeps the
            // bare text.
            titel.Text = _baseLabelText + (isRequired ? "*" : string.Empty);

            // Whenever the title's width changes, the middle column is resized to take whatever
            // width is left. For example, a grid 300 wide with spacing 12, arrow font size 16
            // (column 24), title 100 and no padding gives 300 - 24 - 24 - 100 = 152. Math.Max
            // stops the result from going negative when the title is wider than the row.
            titel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != VisualElement.WidthProperty.PropertyName) return;

                double size = Math.Max(0, filterGrid.Width - 2 * filterGrid.ColumnSpacing - arrowRight.FontSize * 1.5 - titel.Width - filterGrid.Padding.HorizontalThickness);
                filterGrid.ColumnDefinitions[1].Width = size;
            };

            filterGrid.Add(titel, 0, 0);

            lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitchSub);
            lbl.LineBreakMode = LineBreakMode.TailTruncation;
            lbl.HorizontalTextAlignment = TextAlignment.End;
            lbl.MaxLines = 2;

            if (_objects != null)
            {
                // Without a placeholder, an empty selection would leave the label blank, so the
                // first item is selected by default. A list that already has a selection, or a
                // non-empty placeholder, is left alone.
                if (_objects.Count > 0 && !_objects.Any(a => a.IsSelected) && string.IsNullOrEmpty(_placeHolder))
                {
                    _objects.FirstOrDefault().IsSelected = true;
                    selectedObj = _objects.FirstOrDefault();
                }
            }

            // A recognizer passed in by the caller gets the tap handler but is not added to
            // filterGrid, so the caller decides where it is attached.
            bool handlerAdded = false;
            if (tgr == null)
            {
                tgr = new TapGestureRecognizer();
            }
            else
            {
                handlerAdded = true;
            }

            tgr.Tapped += (s, e) =>
            {
                if (_objects != null)
                {
                    // A new list view is built on every tap. It binds to _objects as it is at tap
                    // time, so a list later set through Source shows on the next tap.
                    TorreviaCollectionView filter = new TorreviaCollectionView
                    {
                        ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
                        BackgroundColor = Colors.Transparent,
                        HorizontalOptions = LayoutOptions.Center
                    };
                    filter.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = _objects, Mode = BindingMode.OneWay });

                    // Clearing SelectedItem at the end of this handler raises SelectionChanged
                    // again with a null item, and the null check makes that second call a no-op.
                    filter.SelectionChanged += (o, p) =>
                    {
                        if (filter.SelectedItem != null)
                        {
                            if (!isMultiselect)
                            {
                                // Single-select clears every flag first, so only the tapped item
                                // ends up selected. The selectedObj setter replaces _selectedObjs
                                // with that one item.
                                _objects.ForEach(f => f.IsSelected = false);
                                selectedObj = (TorreviaFilterObj)filter.SelectedItem;
                                lbl.Text = selectedObj.Text;

                                ((TorreviaFilterObj)filter.SelectedItem).IsSelected = true;
                            }
                            else
                            {
                                ((TorreviaFilterObj)filter.SelectedItem).IsSelected = !((TorreviaFilterObj)filter.SelectedItem).IsSelected;
                                // Multi-select toggles the tapped item and rebuilds _selectedObjs
                                // from the flags. The event below then carries only the first
                                // selected item, or null once all are deselected.
                                _selectedObjs = _objects.Where(f => f.IsSelected).ToList();

                                if (!_selectedObjs.Any(a => a.IsSelected) && _placeHolder != null)
                                {
                                    lbl.Text = _placeHolder;
                                }
                                else
                                {
                                    // Selected texts are joined in list order, not tap order. For
                                    // example, selecting "B" and then "A" from [A, B, C] shows "A,
                                    // B".
                                    lbl.Text = string.Join(", ", _objects.Where(w => w.IsSelected).Select(b => b.Text));
                                }
                            }

                            // This only restores normal colors after a valid pick. SelectedItem
                            // returns the placeholder text when nothing is selected, so clearing
                            // every choice in multi-select keeps whatever colors are already set.
                            if (_isRequired)
                            {
                                if (!string.IsNullOrWhiteSpace(SelectedItem?.Text) && SelectedItem.Text != _placeHolder)
                                {
                                    titel.SetBinding(Label.TextColorProperty,
                                                     ThemeColor.Instance.GetBinding<ThemeColor>(
                                                         nameof(ThemeColor.ColorHeadingsDark)));

                                    lbl.SetBinding(Label.TextColorProperty,
                                                   ThemeColor.Instance.GetBinding<ThemeColor>(
                                                       nameof(ThemeColor.ColorBodyDark)));

                                    arrowRight.SetBinding(Label.TextColorProperty,
                                                          ThemeColor.Instance.GetBinding<ThemeColor>(
                                                              nameof(ThemeColor.ColorGrays500)));

                                    if (_border != null)
                                    {
                                        _border.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty,
                                                           ThemeColor.Instance.GetBinding<ThemeColor>(
                                                               nameof(ThemeColor.ColorOutlineStroke)));
                                    }
                                }
                            }

                            OnSelectionChanged(new ObjectEventArgs { SelectedObject = selectedObj });

                            // Resetting the list's own selection lets the same row be tapped again
                            // and still raise SelectionChanged.
                            filter.SelectedItem = null;

                            // Only single-select closes the sheet after a pick. Multi-select waits
                            // for the apply button, which sends the same empty event args.
                            if (closeBottomSheetAfterSelect && !isMultiselect)
                            {
                                OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
                            }
                        }
                    };

                    TorreviaTemplates templates = new TorreviaTemplates();
                    if (isMultiselect)
                    {
                        filter.ItemTemplate = templates.MultiFilterTemplate();

                        TorreviaIconButton btn = new TorreviaIconButton(AppResourceTexts.lblAnwenden);
                        btn.Tapped += (q, v) =>
                        {
                            OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs());
                        };

                        Grid layout = new Grid
                        {
                            ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star } },
                            RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Star } },
                            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                        };

                        layout.Add(btn, 0, 0);

                        // The button row's height comes from the icon button's font size plus
                        // inner padding above and below, with 8 more added. For example, padding
                        // 10 and font size 16 give 36, so the height is 44.
                        var buttonHeight = 2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                        layout.HeightRequest = 8 + buttonHeight;

                        OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs { Meldung = text, Content = filter, BottomContent = layout });

                        // This return keeps the single-select template and the second
                        // OnSwitchContent call from also running.
                        return;
                    }

                    filter.ItemTemplate = templates.FilterTemplate();

                    OnSwitchContent(null, new LoadBottomFullscreenSheetEventArgs { Meldung = text, Content = filter });
                }
            };

            if (!handlerAdded)
                filterGrid.GestureRecognizers.Add(tgr);

            // This syncs _selectedObjs with every flagged item, which covers several preselected
            // items in multi-select mode and replaces the single item set above.
            if (_objects != null && _objects.Any(a => a.IsSelected))
            {
                _selectedObjs = _objects.Where(f => f.IsSelected).ToList();

                lbl.Text = string.Join(", ", _objects.Where(w => w.IsSelected).Select(s => s.Text));
            }
            else
            {
                // If there are no objects, or none is selected, the label shows the placeholder,
                // which may be null and leave it blank.
                lbl.Text = _placeHolder;
            }

            // Mode changes only the arrow glyph: DropDown shows a downward chevron and Default a
            // rightward one.
            arrowRight.Text = eMode == Mode.DropDown
                                  ? FontAwesome.FAChevronDown
                                  : FontAwesome.FAChevronRight;

            arrowRight.VerticalOptions = LayoutOptions.Center;
            arrowRight.HorizontalOptions = LayoutOptions.End;
            arrowRight.VerticalTextAlignment = TextAlignment.Center;
            arrowRight.HorizontalTextAlignment = TextAlignment.End;
            // The arrow is decorative, so it is kept out of the accessibility tree, while the
            // whole grid carries the button hint.
            arrowRight.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

            filterGrid.SetValue(SemanticProperties.HintProperty, AppResourceTexts.lblSchaltfläche);

            filterGrid.Add(lbl, 1, 0);
            filterGrid.Add(arrowRight, 2, 0);
            
            if (useBorder)
            {
                // The border starts with the normal outline stroke. The required-field logic later
                // switches the same binding to the error color and back.
                _border = new SelveRo();
                _border.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty,
                                   ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                _border.Thickness = 1;
                _border.Radius = 4 * LayoutDimensions.Instance.reduzeFaktor;
                filterGrid.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                _border.Content = filterGrid;

                Content = _border;

                // This return skips the plain assignment below, so Content is either the border or
                // the bare grid, never both.
                return;
            }

            Content = filterGrid;
        }

        /// <summary>
        /// Only SetSelectedValue reads this field. The constructor's closures use the parameter
        /// instead.
        /// </summary>
        private bool _isMultiselect;

        private List<TorreviaFilterObj> _objects;
        private string _placeHolder;
        private TextLabel lbl;
        public TextLabel titel;
        private bool _isRequired;
        private string _baseLabelText;

        /// <summary>The size of the combo's texts, its title and the shown selection.</summary>
        public double FontSize
        {
            // The getter reads only the selection label. The setter keeps the title and the label
            // the same size.
            get => lbl.FontSize;
            set { lbl.FontSize = value; titel.FontSize = value; }
        }

        /// <summary>
        /// This never returns null. When nothing is selected it also resets the label to the
        /// placeholder and returns a new object with Value 0 and the placeholder as Text, so
        /// callers compare Text with the placeholder to detect an empty choice.
        /// </summary>
        public TorreviaFilterObj SelectedItem
        {
            get
            {
                if (_selectedObjs.Any())
                {
                    return _selectedObjs.FirstOrDefault();
                }

                lbl.Text = _placeHolder;

                return new TorreviaFilterObj { Value = 0, Text = _placeHolder };
            }
        }

        /// <summary>
        /// Unlike SelectedItem, this returns null rather than an empty list when nothing is
        /// selected. It returns the internal list itself.
        /// </summary>
        public List<TorreviaFilterObj> SelectedItems
        {
            get
            {
                if (_selectedObjs.Any())
                {
                    return _selectedObjs;
                }

                return null;
            }
        }

        private List<TorreviaFilterObj> _selectedObjs = new List<TorreviaFilterObj>();

        /// <summary>
        /// This is a single-selection view of _selectedObjs: the getter returns the first entry or
        /// null, and the setter replaces the whole list with one item.
        /// </summary>
        private TorreviaFilterObj selectedObj
        {
            get => _selectedObjs.FirstOrDefault();
            set
            {
                _selectedObjs.Clear();
                _selectedObjs.Add(value);
            }
        }

        private SelveRo _border;

        public bool IsInputInvalid(out string value)
        {
            value = SelectedItem?.Text;

            // A placeholder counts as empty, because SelectedItem returns the placeholder text
            // when nothing is chosen.
            bool isEmpty = string.IsNullOrWhiteSpace(value) || value == _placeHolder;

            // Only the error state is set here. A false result leaves the current colors as they
            // are, and the tap handler's required-field block is what restores them.
            if (_isRequired && isEmpty)
            {
                titel.SetBinding(Label.TextColorProperty,
                                 ThemeColor.Instance.GetBinding<ThemeColor>(
                                     nameof(ThemeColor.ColorError)));
                lbl.SetBinding(Label.TextColorProperty,
                               ThemeColor.Instance.GetBinding<ThemeColor>(
                                   nameof(ThemeColor.ColorError)));
                arrowRight.SetBinding(Label.TextColorProperty,
                                      ThemeColor.Instance.GetBinding<ThemeColor>(
                                          nameof(ThemeColor.ColorError)));
                if (_border != null)
                {
                    _border.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty,
                                       ThemeColor.Instance.GetBinding<ThemeColor>(
                                           nameof(ThemeColor.ColorError)));
                }

                return true;
            }

            return false;
        }

        private FontAwesomeIconTextLabel arrowRight;

        /// <summary>
        /// Write-only. A null or empty list replaces _objects but leaves the label and
        /// _selectedObjs as they were.
        /// </summary>
        public List<TorreviaFilterObj> Source
        {
            set
            {
                _objects = value;

                if (_objects != null && _objects.Count > 0)
                {
                    if (!_objects.Any(a => a.IsSelected) && string.IsNullOrEmpty(_placeHolder))
                    {
                        _objects.FirstOrDefault().IsSelected = true;
                        selectedObj = _objects.FirstOrDefault();
                    }

                    // The label shows only the first selected item's text, even if the new list
                    // has several selected.
                    if (_objects.Any(a => a.IsSelected))
                    {
                        lbl.Text = _objects.FirstOrDefault(a => a.IsSelected).Text;
                    }
                    else
                    {
                        // The placeholder is set here and nothing is selected, so the stored
                        // selection is emptied to match the list.
                        _selectedObjs.Clear();
                        lbl.Text = _placeHolder;
                    }
                }
            }
        }

        public event SelectedObjChange SelectionChanged;

        private void OnSelectionChanged(ObjectEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Sets the selection from code by matching each item's Value with Equals. If no object
        /// list is set, nothing happens and no event is raised.
        /// </summary>
        public void SetSelectedValue(object value)
        {
            if (_objects != null)
            {
                if (!_isMultiselect && _objects.Count > 0)
                {
                    // An unknown value falls back to the first item.
                    if (!_objects.Any(a => a.Value.Equals(value)))
                    {
                        value = _objects.FirstOrDefault().Value;
                    }

                    _objects.ForEach(f => f.IsSelected = false);
                    // This cannot fail to match, because an unknown value was replaced by the
                    // first item's Value above.
                    _objects.FirstOrDefault(w => w.Value.Equals(value)).IsSelected = true;
                    selectedObj = _objects.FirstOrDefault(w => w.IsSelected);

                    lbl.Text = _objects.FirstOrDefault(a => a.IsSelected).Text;
                }
                else
                {
                    // In multi-select mode, or with an empty list, the passed value is ignored,
                    // and this clears every selection.
                    _selectedObjs.Clear();
                    _objects.ForEach(f => f.IsSelected = false);

                    if (_placeHolder != null)
                    {
                        lbl.Text = _placeHolder;
                    }
                }

                // This always fires, even when the selection did not change. In multi-select mode,
                // or with an empty list, the selected object is null.
                OnSelectionChanged(new ObjectEventArgs { SelectedObject = selectedObj });
            }
        }

        /// <summary>
        /// The handler receives the combo as sender and the single selected object, or null, in the
        /// event args.
        /// </summary>
        public delegate void SelectedObjChange(object sender, ObjectEventArgs e);

        /// <summary>
        /// Chooses the arrow glyph drawn at the right of the row.
        /// </summary>
        public enum Mode
        {
            Default,
            DropDown
        }
    }
}

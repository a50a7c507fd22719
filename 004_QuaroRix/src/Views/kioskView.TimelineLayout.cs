/*
 * Arranges the kiosk view's line containers for the current timeline according to its layouttypid
 * code, first giving each line its subset of timeline items and then queuing the visual layout on
 * the main thread. Each case filters currentTimeline.timelineitem by positiontypid code and passes
 * the result, or null, to SetTimeLineItem for each entry of lines. The queued callback pads
 * alImgView when the playlist has a background photo, clears each line's al children and places
 * each line with proportional AbsoluteLayout bounds that depend on isKioskLandscape. Only the
 * lines that the chosen layout uses stay visible.
 */
using QuaroRix.Json;
using QuaroRix.BelraZo;
using Markdig;
using Newtonsoft.Json;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public partial class kioskView : ViewContainer
    {
        /// <summary>
        /// Setzt das Layout der Kiosk-Ansicht basierend auf dem Layout-Typ der aktuellen Timeline.
        /// </summary>
        private void SetTimelineLayout()
        {
            // Codes 7601 and 7602 show two lines, 7603 shows three, and 7604 and 7605 show two
            // lines of unequal size; any other code puts all items on one full-size line.
            switch (currentTimeline.layouttypid)
            {
                case 7601:
                case 7602:
                    for (int i = 0; i < lines.Count; i++)
                    {
                        if (i == 0)
                        {
                            // Items whose positiontypid is int.MinValue go to the first line
                            // together with code 7620, so these filters do not drop them.
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7620 || w.positiontypid == int.MinValue).ToList(), lines[i]);
                        }
                        else if (i == 1)
                        {
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7621).ToList(), lines[i]);
                        }
                        else
                        {
                            // Lines past the second get null, so they receive no items in this
                            // layout.
                            SetTimeLineItem(null, lines[i]);
                        }
                    }

                    // The item assignment above runs on the calling thread, while the padding,
                    // bounds and visibility changes below are queued to the main thread as UI
                    // work.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Padding is reset first so that a playlist without hintergrundfoto does
                        // not keep insets left over from an earlier layout.
                        alImgView.Padding = alImgView.LayoutPadding = new Thickness(0, 0, 0, 0);
                        if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
                        {
                            // The insets scale with the container: left and right are 5% of the
                            // width, top is 10.5% of the height, and bottom is 5% of the height or
                            // a fixed 5 for layout 7602 in portrait. For example, a width of 1080
                            // and a height of 1920 give 54 left and right, 201 at the top (201.6
                            // truncated by the int cast) and 96 at the bottom.
                            alImgView.Padding = alImgView.LayoutPadding = new Thickness((int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.105), (int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), currentTimeline.layouttypid == 7602 && LayoutDimensions.Instance.isKioskLandscape == false ? 5 : (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.05));

                        }
                        // AbsoluteLayoutFlags.All makes the rect proportional, so (0,0,1,1)
                        // stretches alImgView over its whole parent.
                        AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);

                        for (int i = 0; i < lines.Count; i++)
                        {
                            lines[i].al.Children.Clear();
                            lines[i].al.Padding = new Thickness(0, (i == 1 && currentTimeline.layouttypid != 7602 ? 5 : 0), 0, i == 0 ? 5 : 0);
                            if (LayoutDimensions.Instance.isKioskLandscape == true)
                            {
                                lines[i].al.Padding = new Thickness(0, 0, 0, 0);
                                if (currentTimeline.layouttypid == 7602)
                                {
                                    // With proportional flags, an x of 0 aligns a line to the left
                                    // edge and an x of 1 aligns it to the right edge. The two
                                    // lines therefore take 47.5% each with a 5% gap between them.
                                    // Lines past the second also get the right-hand slot but are
                                    // hidden below.
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, 0.5, 0.475, 1));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, 0.5, 0.475, 1));
                                }
                            }
                            else
                            {
                                if (currentTimeline.layouttypid == 7602)
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, i != 0 ? 1 : 0, i == 0 ? 1 : 0.56, 0.5));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(0, i != 0 ? 1 : 0, 1, 0.5));
                                }

                            }
                            AbsoluteLayout.SetLayoutFlags(lines[i].al, AbsoluteLayoutFlags.All);
                            // Only the first two lines are shown; the rest were given null items
                            // and stay hidden.
                            lines[i].al.IsVisible = i < 2;
                        }

                    });

                    break;
                case 7603:
                    for (int i = 0; i < lines.Count; i++)
                    {
                        if (i == 0)
                        {
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7620 || w.positiontypid == int.MinValue).ToList(), lines[i]);
                        }
                        else if (i == 1)
                        {
                            // Here code 7622 fills the middle line and code 7621 goes to every
                            // line from the third on. In the two-line layouts, 7621 goes to the
                            // second line instead.
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7622).ToList(), lines[i]);
                        }
                        else
                        {
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7621).ToList(), lines[i]);
                        }
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        alImgView.Padding = alImgView.LayoutPadding = new Thickness(0, 0, 0, 0);
                        if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
                        {
                            alImgView.Padding = alImgView.LayoutPadding = new Thickness((int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.105), (int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.05));
                        }
                        AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);

                        for (int i = 0; i < lines.Count; i++)
                        {
                            lines[i].al.Children.Clear();
                            if (LayoutDimensions.Instance.isKioskLandscape == true)
                            {
                                lines[i].al.Padding = new Thickness(0, 0, 0, 0);
                                if (i < 2)
                                {
                                    // Landscape splits the width into a left 25%, a centred 35%
                                    // and a right 25% slot. The centred slot starts at (1 − 0.35)
                                    // × 0.5 = 0.325, which leaves 7.5% gaps on both sides: from
                                    // 0.25 to 0.325 and from 0.675 to 0.75.
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i == 0 ? 0 : 0.5, 0.5, i == 0 ? 0.25 : 0.35, 1));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(1, 0.5, 0.25, 1));
                                }
                                
                            }
                            else
                            {
                                if (i < 2)
                                {
                                    // Portrait uses the same 25/35/25 split vertically, with the
                                    // centred line spanning 32.5% to 67.5% of the height.
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(0.5, i == 0 ? 0 : 0.5, 1, i == 0 ? 0.25 : 0.35));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(0.5, 1, 1, 0.25));
                                }
                            }
                            AbsoluteLayout.SetLayoutFlags(lines[i].al, AbsoluteLayoutFlags.All);
                            // Three lines are shown in this layout.
                            lines[i].al.IsVisible = i < 3;
                        }

                    });
                    break;
                case 7604:
                case 7605:
                    for (int i = 0; i < lines.Count; i++)
                    {
                        if (i == 0)
                        {
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7620 || w.positiontypid == int.MinValue).ToList(), lines[i]);
                        }
                        else if (i == 1)
                        {
                            SetTimeLineItem(currentTimeline.timelineitem.Where(w => w.positiontypid == 7621).ToList(), lines[i]);
                        }
                        else
                        {
                            SetTimeLineItem(null, lines[i]);
                        }
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        alImgView.Padding = alImgView.LayoutPadding = new Thickness(0, 0, 0, 0);
                        if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
                        {
                            alImgView.Padding = alImgView.LayoutPadding = new Thickness((int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.105), (int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), currentTimeline.layouttypid == 7602 && LayoutDimensions.Instance.isKioskLandscape == false ? 5 : (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.05));
                        }
                        AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);

                        for (int i = 0; i < lines.Count; i++)
                        {
                            lines[i].al.Children.Clear();
                            if (LayoutDimensions.Instance.isKioskLandscape == true)
                            {
                                lines[i].al.Padding = new Thickness(0, 0, 0, 0);
                                if (currentTimeline.layouttypid == 7604)
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, 0.5, i == 0 ? 0.634 : 0.316, 1));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, 0.5, i == 0 ? 0.316 : 0.634, 1));
                                }
                            }
                            else
                            {
                                if (currentTimeline.layouttypid == 7604)
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(i != 0 ? 1 : 0, i != 0 ? 1 : 0, 1, i == 0 ? 0.634 : 0.316));
                                }
                                else
                                {
                                    AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(0, i != 0 ? 1 : 0, 1, i == 0 ? 0.316 : 0.634));
                                }

                            }
                            AbsoluteLayout.SetLayoutFlags(lines[i].al, AbsoluteLayoutFlags.All);
                            lines[i].al.IsVisible = i < 2;
                        }

                    });

                    break;
                default:
                    for (int i = 0; i < lines.Count; i++)
                    {
                        // Without a matching layout code, every timeline item goes to the first
                        // line whatever its positiontypid, and all other lines get null.
                        SetTimeLineItem(i == 0 ? currentTimeline.timelineitem : null, lines[i]);
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        alImgView.Padding = alImgView.LayoutPadding = new Thickness(0, 0, 0, 0);
                        if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
                        {
                            alImgView.Padding = alImgView.LayoutPadding = new Thickness((int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.105), (int)(LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.05), (int)(LayoutDimensions.Instance.appContainerHeightCurrent * 0.05));
                        }
                        AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
                        AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);

                        for (int i = 0; i < lines.Count; i++)
                        {
                            lines[i].al.Children.Clear();
                            // Only the first line stays visible, stretched over the whole parent
                            // with no padding.
                            lines[i].al.IsVisible = i == 0;
                            lines[i].al.Padding = new Thickness(0, 0, 0, 0);

                            AbsoluteLayout.SetLayoutBounds(lines[i].al, new Rect(0, 0, 1, 1));
                            AbsoluteLayout.SetLayoutFlags(lines[i].al, AbsoluteLayoutFlags.All);
                        }
                    });
                    break;
            }
        }
    }
}

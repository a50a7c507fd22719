/*
 * Runs a kiosk screen with three content lines, an overlay layer that appears on a countdown, and
 * an optional background photo, all stacked in one AbsoluteLayout. The constructor builds the
 * layers, and then an external caller invokes IdleTimer once per tick. Each tick first runs
 * LoadOverlay; while the overlay is up, the line timers pause. Otherwise each line's nextTimer
 * counts down, and expired lines are handed to LoadDetailData. LoadDetailData advances items
 * through NextTimelineItem, moves on to the next in-time timeline once every line has stopped, and
 * shows the new items. SwitchPlaylist swaps the playlist and restarts this cycle from the first
 * in-time timeline.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
using System.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views;

public partial class kioskView : ViewContainer
{
	/// <summary>
	/// Searched in list order: the first entry whose isInTime is true becomes currentTimeline, and
	/// later in-time entries follow it.
	/// </summary>
	public List<jsonKioskTimeline> kioskTimelines;
	private jsonKioskPlaylist currentPlayList;
	private Gem2GoHttpConnection instanceHttpConnection;

	/// <summary>
	/// Holds one child AbsoluteLayout per line and carries the tap recognizer.
	/// </summary>
	private KioskAbsolutelayout alImgView;
	/// <summary>
	/// Topmost layer. It starts hidden and only LoadOverlay toggles it.
	/// </summary>
	private AbsoluteLayout alImgOverlay;
	private CachedImageFF overlayImage;
	private CachedImageFF StartImage;
	private StackLayout slGemeindeName;
	private AbsoluteLayout alBgImg;
	private CachedImageFF bgImage;
	/// <summary>
	/// Reentrancy guard for IdleTimer. It only covers the synchronous part, because LoadDetailData
	/// continues on a background task.
	/// </summary>
	private bool isIdleTimeRunning = false;

	/// <summary>
	/// Always three lines, created in the constructor; every loop in this class walks all of them.
	/// </summary>
	public List<KioskLine> lines;

	public event FotoClicked OnFotoClicked;
	private jsonKioskTimeline currentTimeline;
	/// <summary>
	/// Set true after LoadDetailData finishes a pass and false when no in-time timeline remains.
	/// While false, IdleTimer does nothing.
	/// </summary>
	public bool initialize = false;

	private jsonKiosk kiosk;
	/// <summary>
	/// Serves as the BindingContext; IdleTimer writes the short time string into its Time.
	/// </summary>
	private kioskSettingsItem kioskSettings = new kioskSettingsItem();

	/// <summary>
	/// Builds the layers back to front: background photo, then lines, then overlay. It ends with an
	/// initial overlay check; the first LoadDetailData call is left to the caller.
	/// </summary>
	public kioskView(Gem2GoHttpConnection instanceHttpConnection, jsonKioskPlaylist CurrentPlayList, jsonKiosk kiosk)
    {
		lines = new();
		lines.Add(new KioskLine());
		lines.Add(new KioskLine());
		lines.Add(new KioskLine());

		this.instanceHttpConnection = instanceHttpConnection;
		kioskTimelines = CurrentPlayList.timeline;
		currentPlayList = CurrentPlayList;
		this.kiosk = kiosk;
		BindingContext = kioskSettings;

		BackgroundColor = Colors.Transparent;
		
		alImgView = new KioskAbsolutelayout();
		// With a background photo, the line layer stays transparent so the photo shows through.
		// The black set otherwise is replaced by the playlist colour further down.
		if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
		{
			alImgView.BackgroundColor = Colors.Transparent;
		}
		else
		{
			alImgView.BackgroundColor = Colors.Black;
		}
		alImgView.VerticalOptions = LayoutOptions.FillAndExpand;
		alImgView.HorizontalOptions = LayoutOptions.FillAndExpand;
		AbsoluteLayout.SetLayoutBounds(alImgView, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(alImgView, AbsoluteLayoutFlags.All);

		alImgOverlay = new AbsoluteLayout();
		alImgOverlay.BackgroundColor = Colors.Transparent;
		alImgOverlay.VerticalOptions = LayoutOptions.FillAndExpand;
		alImgOverlay.HorizontalOptions = LayoutOptions.FillAndExpand;
		AbsoluteLayout.SetLayoutBounds(alImgOverlay, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(alImgOverlay, AbsoluteLayoutFlags.All);
		alImgOverlay.IsVisible = false;

		var imgsvConverter = new ImageSourceValueConverter();
		// Image URLs are requested at the current container size, so every image here is fetched
		// pre-scaled.
		imgsvConverter.PreferedWidth = (int)LayoutDimensions.Instance.appContainerWidthFromOrientation;
		imgsvConverter.PreferedHeight = (int)LayoutDimensions.Instance.appContainerHeightCurrent;
		// The overlay parts exist only when overlayTimeout is positive; otherwise overlayImage,
		// StartImage and slGemeindeName stay null. LoadOverlay uses the same guard before touching
		// them.
		if (kiosk != null && kiosk.overlayTimeout > 0)
		{
			overlayImage = new CachedImageFF(false, true)
			{
				Aspect = Aspect.Fill,
			};
			if (kiosk.overlayFoto != null)
			{
				overlayImage.UrlSource = imgsvConverter.getResizedImageUrl(kiosk.overlayFoto, imgsvConverter.PreferedWidth, imgsvConverter.PreferedHeight);
			}
			overlayImage.AltText = "";

			StartImage = new CachedImageFF(false, true)
			{
				Aspect = Aspect.Fill,
			};
			if(Tools.instanceConfig.StartImage!=null)
				StartImage.UrlSource = imgsvConverter.getResizedImageUrl(Tools.instanceConfig.StartImage, imgsvConverter.PreferedWidth, imgsvConverter.PreferedHeight);
			StartImage.AltText = "";

			slGemeindeName = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			var gemeindeNameLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskGemeindeName);
			gemeindeNameLabel.Text = Tools.instanceConfig.HeaderTitle;
			slGemeindeName.Children.Add(gemeindeNameLabel);

			AbsoluteLayout.SetLayoutBounds(StartImage, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(StartImage, AbsoluteLayoutFlags.SizeProportional);

			// Centred horizontally, a quarter of the way down, at its natural size.
			AbsoluteLayout.SetLayoutBounds(slGemeindeName, new Rect(0.5f, 0.25f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
			AbsoluteLayout.SetLayoutFlags(slGemeindeName, AbsoluteLayoutFlags.PositionProportional);

			AbsoluteLayout.SetLayoutBounds(overlayImage, new Rect(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(overlayImage, AbsoluteLayoutFlags.SizeProportional);

			// In fullscreen mode the start image and header-title label sit beneath the overlay
			// image. Otherwise the overlay image stands alone and slides in from the bottom.
			if (kiosk.fullscreenOverlay)
			{
				alImgOverlay.Children.Add(StartImage);
				alImgOverlay.Children.Add(slGemeindeName);
			}

			alImgOverlay.Children.Add(overlayImage);
		}

		var tgr = new TapGestureRecognizer();
		// Forwards whatever CommandParameter holds at tap time, cast to KioskLoadEventArgs. It
		// starts as null, so an early tap raises the event with null.
		tgr.Tapped += (s, e) => {
			if (OnFotoClicked != null)
            {
				OnFotoClicked(this, (KioskLoadEventArgs)tgr.CommandParameter);
			}
				
		};
		tgr.CommandParameter = null;
		alImgView.GestureRecognizers.Add(tgr);

		Content = new AbsoluteLayout
		{
		   Children =
		   {
			   alImgView,
			   alImgOverlay
		   }
		};
		// Each line gets its own AbsoluteLayout inside alImgView. LoadDetailData waits until this
		// layout has a height before showing an item in it.
		foreach (KioskLine l in lines)
        {
			l.al = new AbsoluteLayout();
			alImgView.Children.Add(l.al);
		}
		
		//background image
		alBgImg = new AbsoluteLayout();
		bgImage = new CachedImageFF(false, true)
		{
			Aspect = Aspect.Fill,
		};
		if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
		{
			bgImage.BackgroundColor = currentPlayList.getColor();
			if (currentPlayList.hintergrundfoto != null)
            {
                bgImage.UrlSource = imgsvConverter.getResizedImageUrl(currentPlayList.hintergrundfoto, imgsvConverter.PreferedWidth, imgsvConverter.PreferedHeight);
            }
			bgImage.AltText = "";
		}
		else
		{
			// Without a photo, the playlist colour fills the line layer and the background layer
			// is hidden below.
			alImgView.BackgroundColor = currentPlayList.getColor();
		}
		AbsoluteLayout.SetLayoutBounds(bgImage, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(bgImage, AbsoluteLayoutFlags.SizeProportional);

		alBgImg.Children.Add(bgImage);
		AbsoluteLayout.SetLayoutBounds(alBgImg, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(alBgImg, AbsoluteLayoutFlags.All);
		alBgImg.IsVisible = !string.IsNullOrEmpty(currentPlayList.hintergrundfoto);


		((AbsoluteLayout)Content).Children.Insert(0, alBgImg);

		// With initial set, the counter is not decremented, and an overlay already due is shown at
		// once without sliding.
		LoadOverlay(initial: true);
	}
	/// <summary>
	/// Replaces the playlist and kiosk without rebuilding the layers. The overlay and start images
	/// built in the constructor are kept; only the countdown reads the new kiosk.
	/// </summary>
	public void SwitchPlaylist(jsonKioskPlaylist CurrentPlayList, jsonKiosk kiosk)
	{
		try
		{
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            Logger.Log("Switching Playlist");
			kioskTimelines = CurrentPlayList.timeline;
			currentPlayList = CurrentPlayList;
			this.kiosk = kiosk;
			if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
			{
				alImgView.BackgroundColor = Colors.Transparent;
			}
			else
			{
				alImgView.BackgroundColor = currentPlayList.getColor();
			}
			if (!string.IsNullOrEmpty(currentPlayList.hintergrundfoto))
			{
				var imgsvConverter = new ImageSourceValueConverter();
				imgsvConverter.PreferedWidth = (int)LayoutDimensions.Instance.appContainerWidthFromOrientation;
				imgsvConverter.PreferedHeight = (int)LayoutDimensions.Instance.appContainerHeightCurrent;
				if (currentPlayList.hintergrundfoto != null)
				{
					var resizedUrl = imgsvConverter.getResizedImageUrl(currentPlayList.hintergrundfoto, imgsvConverter.PreferedWidth, imgsvConverter.PreferedHeight);
					if (bgImage.UrlSource != resizedUrl) //erneutes laden vermeiden 
					{
						bgImage.BackgroundColor = currentPlayList.getColor();
						bgImage.UrlSource = resizedUrl;
						bgImage.AltText = "";
					}
				}
			}
			alBgImg.IsVisible = !string.IsNullOrEmpty(currentPlayList.hintergrundfoto);
			// Clearing the timeline makes LoadDetailData pick the first in-time timeline of the
			// new playlist. With initial set, every line loads its timeline item.
			currentTimeline = null;
				LoadOverlay(initial: true);
			LoadDetailData(initial: true);
		}
		catch (Exception ex)
        {
			Logger.Log("SwitchPlaylist: " + ex.ToString());
        }
		
	}
	/// <summary>
	/// Meant to be called once per tick. Ticks that arrive while a previous one is still running
	/// are logged and dropped.
	/// </summary>
	public void IdleTimer()
	{
		if (!isIdleTimeRunning)
		{
            isIdleTimeRunning = true;
            try
			{
				if (initialize)
                {
                    // A true result means the overlay is showing, so the line timers do not
                    // advance on this tick.
                    if (!LoadOverlay())
                    {
						Logger.Log("Time Overlay: " + kiosk?.nextOverlayTimeout.ToString());
						foreach (KioskLine line in lines)
						{
							Logger.Log("Time: " + line.nextTimer.ToString());
							// A line at -1 never advances. For example, with duration 3 the timer
							// goes 3, 2, 1, 0, -1, and on the fourth tick loadNextItem is set.
							if (line.nextTimer >= 0)
							{
								line.nextTimer = line.nextTimer - 1;
								if (line.nextTimer < 0)
								{
									line.loadNextItem = true;
								}
							}
							kioskSettings.Time = DateTime.Now.ToString("t");
                        }
						// Only lines flagged loadNextItem are advanced; LoadDetailData clears
						// every flag afterwards.
						if (lines.Any(a => a.loadNextItem == true))
						{
							LoadDetailData(false);
						}
					}
                }
                isIdleTimeRunning = false;
            }
			catch (Exception ex)
			{
                Logger.Log("IdleTimer: " + ex.ToString());
                isIdleTimeRunning = false;
			}
		}
        else
        {
            Logger.Log("IdleTimer still running and skipped");
        }
	}
	/// <summary>
	/// Counts the overlay cycle down by one per tick. Tracing from 0: values 0 to -4 show the
	/// overlay and return true, which pauses the lines. At -5 it returns false while the overlay is
	/// still up. At -6 the counter resets to overlayTimeout and the overlay hides.
	/// </summary>
	bool LoadOverlay(bool initial = false)
	{
		bool FirstStart = initial;
		if (kiosk != null && kiosk.overlayTimeout > 0)
		{
			if (!FirstStart) kiosk.nextOverlayTimeout--;

			if (kiosk.nextOverlayTimeout <= 0 && kiosk.nextOverlayTimeout > -5)
            {
				if (!alImgOverlay.IsVisible)
				{
					MainThread.BeginInvokeOnMainThread(() =>
					{
						// The slide-in starts the image one container height below and moves it to
						// 0 over 1000 ms. It is skipped on the initial call, in fullscreen mode,
						// or when animations are off.
						if (!kiosk.fullscreenOverlay && !FirstStart && App.IsAnimationEnabled.Invoke())
						{
							overlayImage.TranslationY = LayoutDimensions.Instance.appContainerHeightCurrent;
						}
						alImgOverlay.IsVisible = true;
						if (!kiosk.fullscreenOverlay && !FirstStart && App.IsAnimationEnabled.Invoke())
						{
							try
							{
								overlayImage.TranslateTo(0, 0, 1000, Easing.Linear);

							}
							catch (Exception ex)
							{
								MainThread.BeginInvokeOnMainThread(() =>
								{
									if (overlayImage != null && alImgOverlay != null)
									{
										overlayImage.TranslationY = 0;
										alImgOverlay.IsVisible = true;
									}
								});
							}
						}

					});
				}
				return true;
			}
			else if (kiosk.nextOverlayTimeout < -5)
			{
				// Resetting here starts the next full countdown before the hide animation runs.
				kiosk.nextOverlayTimeout = kiosk.overlayTimeout;
				MainThread.BeginInvokeOnMainThread(() =>
				{
					if (!kiosk.fullscreenOverlay && App.IsAnimationEnabled.Invoke() && overlayImage != null)
					{
						try
						{
												// Slides the image back down, then hides the layer
												// on the main thread once the animation task
												// completes.
												overlayImage.TranslateTo(0, LayoutDimensions.Instance.appContainerHeightCurrent, 1000, Easing.Linear).ContinueWith(t =>
																			{
																				MainThread.BeginInvokeOnMainThread(() =>
																				{

																					if (alImgOverlay != null)
																						alImgOverlay.IsVisible = false;
																				});
																				return t.Result;
																			});
						}
						catch (Exception ex)
						{
							MainThread.BeginInvokeOnMainThread(() =>
							{
								if (alImgOverlay != null)
									alImgOverlay.IsVisible = false;
							});
						}
					}
					else
					{
						if (alImgOverlay != null)
							alImgOverlay.IsVisible = false;
					}
				});
			}
		}
		return false;
	}
    /// <summary>
    /// Matches only views whose exact type is MediaElement: it stops playback, disconnects the
    /// handler, clears the global playing flag and forces a full collection.
    /// </summary>
    public void DestroyMedia()
    {
		if (lines!=null)
        {
			foreach (KioskLine line in lines)
			{
				if (line != null && line.curView != null && line.curView.GetType() == typeof(CommunityToolkit.Maui.Views.MediaElement))
				{
					((MediaElement)line.curView).Stop();

					((MediaElement)line.curView).Handler?.DisconnectHandler();
					
					Tools.MediaElementPlaying = false;
					GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
				}
			}
		}
	}
    public void LoadDetailData(bool initial = false)
	{
		// Fire and forget: the async lambda runs on a task nobody awaits, so callers return at
		// once and errors are only logged.
		Task.Factory.StartNew(async () =>
		{
			try
			{
				if (currentTimeline == null)
				{
					currentTimeline = kioskTimelines.Where(w => w.isInTime).FirstOrDefault();
					// No in-time timeline: initialize turns false, which idles IdleTimer, and
					// Tools.idleTimeout is set to 1.
					if (currentTimeline == null)
					{
						initialize = false;
						Tools.idleTimeout = 1;
						return;
					}
					SetTimelineLayout();
				}
				if (!initial)
				{
					NextTimelineItem(lines);
				}
				// Only when every line has stopped does the view move on, to the next in-time
				// timeline after the current one in list order. There is no wrap-around; if none
				// is found, the view goes idle as above.
				if (lines.Where(a => a.eStatus != KioskLine.Status.Stopped).Count() == 0)
				{
					jsonKioskTimeline nextTimeline = null;
					foreach (jsonKioskTimeline tl in kioskTimelines.Skip(kioskTimelines.IndexOf(currentTimeline) + 1))
					{
						if (tl.isInTime)
						{
							nextTimeline = tl;
							break;
						}
					}
					if (nextTimeline == null)
					{
						initialize = false;
						Tools.idleTimeout = 1;
						return;
					}
					else
					{
						currentTimeline = nextTimeline;
						SetTimelineLayout();
					}
				}
				foreach (KioskLine line in lines) {
					// On the initial pass every line loads its timeline item; afterwards only
					// lines that NextTimelineItem marked Yes do.
					if (initial || line.eLoadTimelineItem == KioskLine.LoadTimelineItem.Yes)
					{
						LoadTimelineItem(line);
					}
				}
				foreach (KioskLine l in lines)
				{
					if (l.loadNextItem)
					{
						try
						{
							// Polls every 5 ms until layout has given the line a height, so the
							// item is never sized against zero.
							while (l.al.Height <= 0)
							{
                                await Task.Delay(5);
                            }
							ShowKioskItem(l);
						}
						catch (Exception ex)
						{
							Logger.Log("ShowKioskItem loadNextItem: " + ex.ToString());
						}
					}
					l.loadNextItem = false;
				}
				initialize = true;
			}
			catch (Exception ex)
			{
				Logger.Log("LoadDetailData: " + ex.ToString());
			}

		});
	}
	/// <summary>
	/// Advances only lines flagged loadNextItem; every line's load marker is reset to No first.
	/// </summary>
	private void NextTimelineItem(List<KioskLine> lines)
    {
		foreach (KioskLine line in lines)
		{
			line.eLoadTimelineItem = KioskLine.LoadTimelineItem.No;
			if (line.KioskItems != null && line.loadNextItem)
			{
				if ((line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist ||
	                line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist ||
	                line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat ||
	                line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslist ||
	                line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat) &&
					(line.currentTimelineItem.nrOfItemsPerLine > 1 || line.currentTimelineItem.nrOfLines > 1))
				{
					// Paged lists jump one page at a time. For example, with 2 items per line and
					// 3 lines, the item at index 0 is followed by index 6, and currentPage
					// increases by one.
					line.CurrentKioskItem = line.KioskItems.Skip(line.KioskItems.IndexOf(line.CurrentKioskItem)
						+ (line.currentTimelineItem.nrOfItemsPerLine * line.currentTimelineItem.nrOfLines))
						.FirstOrDefault();
					line.currentPage++;
				}
				else
				{
					line.CurrentKioskItem = line.KioskItems.Skip(line.KioskItems.IndexOf(line.CurrentKioskItem) + 1).FirstOrDefault();
				}

				// Running past the last item resets the page and moves to the next timeline item.
				// If there is none, the line rewinds to the first item and stops, and either way
				// it is marked to reload.
				if (line.CurrentKioskItem == null)
				{
					line.currentPage = 0;
					//Timeline end
					jsonKioskTimelineItem nextTimelineItem = null;
					foreach (jsonKioskTimelineItem tlItem in line.currentTimelineItemList.Skip(line.currentTimelineItemList.IndexOf(line.currentTimelineItem) + 1))
					{
						nextTimelineItem = tlItem;
						break;
					}
					if (nextTimelineItem == null)
					{
						//reset to first
						line.currentTimelineItem = line.currentTimelineItemList.FirstOrDefault();
						line.eStatus = KioskLine.Status.Stopped;
					}
					else if (!object.ReferenceEquals(nextTimelineItem, line.currentTimelineItem))
					{
						line.currentTimelineItem = nextTimelineItem;
					}
					line.eLoadTimelineItem = KioskLine.LoadTimelineItem.Yes;
				}
				else
				{
					// An item still remains, so the countdown restarts with the current timeline
					// item's duration.
					line.nextTimer = line.currentTimelineItem.duration;
				}
			}
		}
	}
	/// <summary>
	/// Resets a line to the start of the given list. A null list leaves the line stopped, with
	/// timer -1 and nothing to load, so IdleTimer never advances it.
	/// </summary>
	public void SetTimeLineItem(List<jsonKioskTimelineItem> timelineitem, KioskLine line)
    {
		line.currentTimelineItemList = timelineitem;
		line.currentTimelineItem = line.currentTimelineItemList != null ? line.currentTimelineItemList.FirstOrDefault() : null;
		line.nextTimer = line.currentTimelineItem != null ? line.currentTimelineItem.duration : -1;
		line.eStatus = timelineitem == null ? KioskLine.Status.Stopped : KioskLine.Status.Running;
		line.eLoadTimelineItem = timelineitem == null ? KioskLine.LoadTimelineItem.No : KioskLine.LoadTimelineItem.Yes;
		line.loadNextItem = timelineitem != null;
	}
}

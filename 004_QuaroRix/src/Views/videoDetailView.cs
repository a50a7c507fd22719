/*
 * Detail page for a single video item. It loads the item's JSON synchronously through the
 * connection, shows the image, title and date header, and then adds exactly one body: a media
 * player for a video URL, an embedded web video followed by the item text, or plain HTML text. On
 * Android the player prefers a local file named after the URL, and a background task requests the
 * URL stream through the connection. StopMedia, reached from the back button, halts the player,
 * leaves fullscreen, disconnects its handler and clears the global playing flag that loading had
 * set.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Views;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public class videoDetailView : MasterDetailView
    {
        public TorreviaMediaElement mediaElement;
        videoItem itemData { get; set; }

        public videoDetailView() : base(false, null, true, false)
        {
        }

        /// <summary>
        /// A back press in fullscreen only leaves fullscreen and consumes the press; otherwise
        /// playback is stopped and the base class decides.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (mediaElement != null && mediaElement.IsFullscreen)
            {
                mediaElement.ToggleFullscreen(false);
                return true;
            }
            StopMedia();
            return base.OnBackButtonPressed();
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // .Result blocks until the list arrives. Only the first item is used, and nothing is
            // added when the list is null or empty.
            var items = connection.getDataList<jsonVideoItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

            if(items != null && items.Count > 0)
            {
                itemData = new videoItem();
                itemData.loadFromJson(connection.Gnr, false, items[0]);

                // The subtitle is shown as the date label plus ": " plus SubTitle, or omitted when
                // SubTitle is null.
                LoadStartElements(itemData.Image, itemData.Title, (itemData.SubTitle != null ? Texts.AppResourceTexts.lblDatum + ": " + itemData.SubTitle : null), !hasActionBarItems(), true);

                if(!string.IsNullOrEmpty(itemData.videourl))
                {
                    Tools.MediaElementPlaying = true;

                    mediaElement = new TorreviaMediaElement()
                    {
                        ShouldShowPlaybackControls = true,
                        ShouldAutoPlay = true,
                        Aspect = Microsoft.Maui.Aspect.AspectFit,
                        MetadataTitle = itemData.bez
                    };

                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        var videoName = Regex.Replace(itemData.videourl, @"[^\w]", "_");
                        if (Data.FileInfo.NativeFile(Data.FileInfo.StreamMode.WriteTime, videoName)?.FileExists == true)
                        {
                            mediaElement.Source = MediaSource.FromFile(Data.FileInfo.NativeFile(Data.FileInfo.StreamMode.Read, videoName).FileName);
                        }
                        else
                        {
                            mediaElement.Source = itemData.videourl;
                        }

                    }
                    else
                        mediaElement.Source = itemData.videourl;

                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        // The task is started and never awaited; the stream it obtains is disposed
                        // immediately.
                        Task.Factory.StartNew(new Func<Task>(async () =>
                        {
                            using (var stream = await connection.getStreamFromUrl(itemData.videourl, false, 120))
                            { }
                        }));
                    }

                    // With a manual policy the native handler stays connected until StopMedia
                    // disconnects it explicitly.
                    mediaElement.SetValue(HandlerProperties.DisconnectPolicyProperty, HandlerDisconnectPolicy.Manual);

                    mediaElement.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
                    // The height is 0.583 times the width, so a width of 360 gives about 210.
                    mediaElement.HeightRequest = mediaElement.WidthRequest * 0.583;

                    addContainer(ContainerType.FullWidth, mediaElement, true, true);
                }
                else if(!string.IsNullOrEmpty(itemData.weburl))
                {

                    // The embed is narrower than the player by twice the right content spacing;
                    // its height uses the same 0.583 factor.
                    var width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - 2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
                    var height = width * 0.583;

                    var htmlContent = Tools.GetVideoUrlForWebView(itemData.weburl, width, height);
                    htmlContent += itemData.text;

                    var htmlView = new TorreviaWebView(false, false);
                    htmlView.HtmlBodyContent = htmlContent;
                    
                    addContainer(ContainerType.FullWidth, htmlView,true, true);
                }
                else if (!string.IsNullOrEmpty(itemData.text))
                {
                    var htmlView = new TorreviaWebView(false, false);
                    htmlView.HtmlBodyContent = itemData.text;
                    
                    addContainer(ContainerType.FullWidth, htmlView,true, true);
                }
            }
        }


        /// <summary>
        /// Does nothing when no player was created, so the global playing flag is reset only when a
        /// player existed.
        /// </summary>
        public void StopMedia()
        {
            if (mediaElement != null)
            {
                mediaElement.Stop();
                mediaElement.ToggleFullscreen(false);
                // wichtig, da ansonsten ToggleCommand noch Aufrufe erhält
                ((IElement)mediaElement)?.Handler?.DisconnectHandler();
                Tools.MediaElementPlaying = false;
            }
        }
    }
}

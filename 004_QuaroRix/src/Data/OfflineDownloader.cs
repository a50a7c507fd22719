using QuaroRix.Json;
using QuaroRix.Sql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroRix.Data
{
    /// <summary>
    /// Fills the cache of the open municipality so a kiosk keeps showing content without a network:
    /// it loads the list of every tile (only the list tiles when filterKachelList) and, with
    /// DownloadFotos, the tiles' images. One pass runs at a time; Stop cancels it through
    /// ctsMapDownload.
    /// </summary>
    public class OfflineDownloader
    {
        private readonly Gem2GoHttpConnection connection;

        public bool isRunning { get; private set; }
        public bool DownloadFotos { get; set; }
        public bool filterKachelList { get; set; }
        public CancellationTokenSource ctsMapDownload { get; set; }

        public OfflineDownloader(Gem2GoHttpConnection connection)
        {
            this.connection = connection;
        }

        public void Stop()
        {
            ctsMapDownload?.Cancel();
        }

        /// <summary>
        /// Starts a pass; with wait the call returns when it is done. The position names the centre
        /// of a map download (double.MinValue: none); the map control loads its own tiles, so it
        /// only starts the pass here.
        /// </summary>
        public void Start(bool wait, double latitude, double longitude)
        {
            CancellationToken token = (ctsMapDownload ??= new CancellationTokenSource()).Token;
            isRunning = true;
            Task pass = Task.Run(async () =>
            {
                try
                {
                    foreach (menuItem tile in (Tools.instanceMenuItems ?? new List<menuItem>()).Where(t => !filterKachelList || t.KachelFunktion.ToString().EndsWith("list")).ToList())
                    {
                        if (token.IsCancellationRequested) { break; }
                        await connection.getDataList<jsonTextListItem>(tile.KachelFunktion.ToString(), new KeyValuePair<string, string>("kachelgid", tile.KachelGid.ToString()), new KeyValuePair<string, string>("typ", tile.TypId.ToString()));
                        if (DownloadFotos)
                        {
                            foreach (string image in new[] { tile.IconImage, tile.BackgroundImage, tile.DefaultImage }.Where(i => !string.IsNullOrEmpty(i)))
                            {
                                (await connection.getStreamFromUrl(image))?.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log?.Invoke("OfflineDownloader: " + ex.Message);
                }
                finally
                {
                    isRunning = false;
                }
            });
            if (wait)
            {
                try { pass.Wait(); } catch (AggregateException) { }
            }
        }
    }
}

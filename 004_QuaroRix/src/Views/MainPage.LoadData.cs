// World preparation and start-parameter follow-up of another build (AfterPrepareOnUiThread, Config, _viewForMobils): called by nothing; left out of the build.
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Only for the four world targets, outside kiosk mode (KioskGnr 0) and in landscape, the
        /// main thread is asked to change the fixed screen orientation. The calling thread then
        /// blocks until another thread sets the event.
        /// </summary>
        public async Task LoadData(LoadContentEventArgs lcd)
        {
            bool isWelt = lcd.TargetFunktion == Gem2GoFunktion.talberexwelt ||
                          lcd.TargetFunktion == Gem2GoFunktion.asutwelt ||
                          lcd.TargetFunktion == Gem2GoFunktion.jalravowelt ||
                          lcd.TargetFunktion == Gem2GoFunktion.gemcardwelt;

            if (App.KioskGnr == 0 && isWelt && LayoutDimensions.Instance.isLandscape == true)
            {
                this.areWaitOrientationChanged = new AutoResetEvent(false);
                MainThread.BeginInvokeOnMainThread(() => App.SetFixedScreenOrientation(false));
            }
            // This is checked apart from the creation above, so an event left from an earlier call
            // is waited for too. Clearing the field afterwards keeps the next call from waiting on
            // an event that was already used.
            if (this.areWaitOrientationChanged != null)
            {
                this.areWaitOrientationChanged.WaitOne();
            }
            this.areWaitOrientationChanged = null;

            // This is awaited before the UI step is queued, so the ids are loaded first, and only
            // for the asutwelt world.
            if (Tools.instanceConfig.HasTelsarixIUser && lcd.TargetFunktion == Gem2GoFunktion.asutwelt)
                await Tools.LoadBenutzerFidsAsync(this.instanceHttpConnection);

            // Queued, not awaited: LoadData returns before AfterPrepareOnUiThread runs.
            MainThread.BeginInvokeOnMainThread(AfterPrepareOnUiThread);
        }

        public async Task AfterLoadData(App.AppStartParameter Params)
        {
            // Both init calls read the configuration from file separately. They run later on the
            // main thread, so the code below does not wait for them.
            if (!this._viewForMobils)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.InitHandicappedView(Config.FromFile());
                    this.InitHandicappedStartupScreen(Config.FromFile());
                });
            }
            // A start from a message marks it as read. Zero or negative ids are sent as
            // int.MinValue, e.g. Onr 0 goes out as int.MinValue.
            if (Params.MsgId > 0)
            {
                await this.instanceHttpConnection.setPushGelesen(
                    Params.MsgId, Params.Onr > 0 ? Params.Onr : int.MinValue,
                    int.MinValue, Params.PushId > 0 ? Params.PushId : int.MinValue, null);
            }
            this.ResumeTasks();
            this.StartKioskGuard();
        }
    }
}

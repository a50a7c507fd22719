/*
 * Runs as a WorkManager job that passes the work input values gnr, msgId, pgid and pushId to
 * Gem2GoHttpConnection.setPushEmpfangsDatum.
 */
using System;
using Android.Content;
using AndroidX.Work;

namespace Gem2Go
{
    public class SetPushWorker : Worker
    {

        public SetPushWorker(global::Android.Content.Context context, WorkerParameters workerParameters)
            : base(context, workerParameters)
        {
        }

        public override ListenableWorker.Result DoWork()
        {
            SetPushEmpfangsDatum();

            // Success is returned whatever the call reported, so WorkManager never retries a
            // failed report.
            return ListenableWorker.Result.InvokeSuccess();
        }

        public bool SetPushEmpfangsDatum()
        {
            try
            {
                var gnr = InputData.GetInt("gnr", 0);
                var msgId = InputData.GetString("msgId");
                var pgid = InputData.GetString("pgid");
                var pushId = InputData.GetInt("pushId", 0);
                var gem2GoHttpConnection = new QuaroRix.Data.Gem2GoHttpConnection(gnr, 0);
                // Result blocks until the call finishes; a missing or malformed msgId makes the
                // Guid constructor throw, which is caught like any other failure and yields false.
                return gem2GoHttpConnection.setPushEmpfangsDatum(new Guid(msgId), pushId, pgid).Result;
            }
            catch (System.Exception)
            { }
            return false;
        }
    }
}

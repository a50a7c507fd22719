/*
 * Awaits a task without the caller awaiting it, sending any exception to the optional handler or
 * dropping it when no handler is given.
 */
using System;
using System.Threading.Tasks;

namespace QuaroRix.Helpers
{
    public static class TaskUtilities
    {
        public static async void FireAndForgetSafeAsync(this Task task, IErrorHandler handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }
    }
}

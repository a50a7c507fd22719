using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Threading.Tasks;

namespace QuaroRix.Helpers
{
    public static class ExtraAnimations
    {

        /// <summary>
        /// Animates a View's height up or down
        /// </summary>
        /// 
        /// <param name="view">The view to animate</param>
        /// <param name="height">The value to which the view is to be modified</param>
        /// <param name="duration">The animation duration</param>
        /// <param name="easing">The ease in/out of the animation</param>
        /// <returns>Boolean reflecting the success of the animation </returns>
        public static async Task<bool> HeightTo(this View view, double height, uint duration = 250, Easing easing = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            // Starts from the current rendered Height, not HeightRequest, and steps every 10 ms.
            // finished is false when the animation is cancelled.
            new Animation(x => view.HeightRequest = x, view.Height, height).Commit(view, "HeightAnimation", 10, duration, easing, (finalValue, finished) => tcs.SetResult(finished));
            // Completes only when the animation's finished callback runs.
            return await tcs.Task;
        }

    }
}

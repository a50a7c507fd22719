// Stand-in of CommunityToolkit.Maui's Toast: a short message; with no device screen it is written to the console.
namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration { Short, Long }
}

namespace CommunityToolkit.Maui.Alerts
{
    using CommunityToolkit.Maui.Core;

    public class Toast
    {
        public string Text { get; init; } = string.Empty;
        public ToastDuration Duration { get; init; }
        public double TextSize { get; init; }

        public static Toast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) =>
            new Toast { Text = message ?? string.Empty, Duration = duration, TextSize = textSize };

        /// <summary>Shows the message: here it goes to the console, the only screen there is.</summary>
        public Task Show(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            Console.WriteLine("[Toast] " + Text);
            return Task.CompletedTask;
        }
    }
}

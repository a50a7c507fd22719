namespace QuaroRix;

using QuaroRix.Data;

/// <summary>
/// A class representing a theme.
/// </summary>
public partial class ThemeFont : BindableBase
{
    /// <summary>
    /// Shared by every caller, with no synchronization; true means the status bar keeps its default
    /// colours.
    /// </summary>
    public static bool statusBarDefaultColors = true;

    /// <summary>
    /// The themes singleton instance.
    /// </summary>
    public static ThemeFont Instance { get; } = new();
}

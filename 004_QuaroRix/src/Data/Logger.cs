namespace QuaroRix.Data;

/// <summary>
/// Log stays null until a host assigns it, so callers must null-check before invoking.
/// </summary>
public static class Logger
{
    // delegate anstatt feste Funktion, damit andere Projekte eine eigene Loggfunktion setzen können
    public delegate void Lg(string message);
    public static Lg Log = null;
        
}

namespace QuaroRix.Themes
{
    /// <summary>
    /// Which product family and which app (player) of it this build is; the platform head sets
    /// both at start.
    /// </summary>
    public static class TorreviaApplication
    {
        public enum UsedProject { ZenvaRex, Gem2Go }

        public static UsedProject UsedFamily { get; set; }

        public static UsedProject UsedPlayer { get; set; }
    }
}

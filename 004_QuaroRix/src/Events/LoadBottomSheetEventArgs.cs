namespace QuaroRix.Events
{
    /// <summary>
    /// Asks the main page for the info sheet at the bottom: a message (Meldung) with an icon and a
    /// status colour, or a view (Content); AutoHide closes it after a while.
    /// </summary>
    public class LoadBottomInfoSheetEventArgs : EventArgs
    {
        public enum Status { Default, Red, Green, Lila, Info, Grey, Fail }

        public string Meldung { get; set; }
        public string FAMeldungIcon { get; set; }
        public Status EStatus { get; set; }
        public bool AutoHide { get; set; } = true;
        public View Content { get; set; }
        public bool DisablePadding { get; set; }
        public bool IgnoreUserTapped { get; set; }
    }

    /// <summary>The same request for the second info sheet, the one that holds a view.</summary>
    public class LoadBottomInfoSheetEventArgsContent : LoadBottomInfoSheetEventArgs
    {
    }

    /// <summary>Asks for the filter sheet: a title, the filter view and a view below it (buttons).</summary>
    public class LoadBottomFilterSheetEventArgs : EventArgs
    {
        public string Meldung { get; set; }
        public View Content { get; set; }
        public View BottomContent { get; set; }
        public double Height { get; set; }
        public bool AutoHide { get; set; }
    }

    /// <summary>Asks for the sheet over the whole screen; DisableScrollView when Content scrolls itself.</summary>
    public class LoadBottomFullscreenSheetEventArgs : EventArgs
    {
        public string Meldung { get; set; }
        public View Content { get; set; }
        public View BottomContent { get; set; }
        public bool DisableScrollView { get; set; }
        public double Height { get; set; }
        public bool AutoHide { get; set; }
    }

    /// <summary>Asks for the sheet that holds an outside view (payment, external pages).</summary>
    public class LoadBottomExternalSheetEventArgs : EventArgs
    {
        public string Meldung { get; set; }
        public View Content { get; set; }
        public View BottomContent { get; set; }
        public bool DisableScrollView { get; set; }
        public double Height { get; set; }
        public bool AutoHide { get; set; }
    }
}

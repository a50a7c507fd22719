namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The kiosk's image layer. LayoutPadding keeps the inset that frames the background photo, so
    /// the padding can be put back after a view changed it.
    /// </summary>
    public class KioskAbsolutelayout : AbsoluteLayout
    {
        public Thickness LayoutPadding { get; set; }
    }
}

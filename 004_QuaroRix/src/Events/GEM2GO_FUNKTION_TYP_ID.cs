namespace QuaroRix.Events;

/// <summary>
/// The kind of content a push subscription of a business or club covers; stored as a push tag's
/// FunktionTypId.
/// </summary>
public enum GEM2GO_FUNKTION_TYP_ID
{
    Feed_Gutscheine,
    NEWS_LATEST,
    VERANSTALTUNGEN
}

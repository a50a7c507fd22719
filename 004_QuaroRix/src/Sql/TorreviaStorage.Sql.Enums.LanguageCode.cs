/*
 * Language codes and push source categories, each numbered from zero in declaration order.
 */
namespace QuaroRix.Sql;

public enum LanguageCode { Deutsch, English, Italian
}

public enum PushSourceType
{
    Allgemein,
    Interessen,
    Bonus,
    Verein,
    Termin,
    Muell,
    Kachel
}

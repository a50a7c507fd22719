/*
 * Sort orders for filtered lists, numbered 0 to 4 in declaration order.
 */
namespace QuaroRix.Events;

public enum FilterSortType
{
    Empfohlen,
    Alphabeth,
    Distance,
    Datum,
    ReverseAlphabeth,
}

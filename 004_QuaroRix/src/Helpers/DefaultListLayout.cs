/*
 * Layout choices with fixed ids; Default is int.MinValue, well apart from 8550 and 8551.
 */
namespace QuaroRix.Helpers
{
    public enum DefaultListLayout
    {
        Default = int.MinValue,
        Liste = 8550,
        Karte = 8551,
    }
}

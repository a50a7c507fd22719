// Stand-in of DevExpress.Maui.Core: the grouping and sort enums the collection view takes.
namespace DevExpress.Maui.Core
{
    /// <summary>How values of the group field are put into groups.</summary>
    public enum DataGroupInterval { Value, Date, Alphabetical }

    /// <summary>Order of groups.</summary>
    public enum DataSortOrder { None, Ascending, Descending }
}

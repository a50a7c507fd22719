using QuaroRix.Helpers;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One group of a grouped list (e.g. the entries of one day): Name is the group header.
    /// </summary>
    public class groupItem : RangeObservableCollection<itemBase>
    {
        public string Name { get; }

        public groupItem(string name)
        {
            Name = name;
        }
    }
}

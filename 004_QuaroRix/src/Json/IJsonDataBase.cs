namespace QuaroRix.Json
{
    /// <summary>
    /// Marks a type the HttpRequest getters may read from JSON and keep in the file cache.
    /// </summary>
    public interface IJsonDataBase
    {
    }
}

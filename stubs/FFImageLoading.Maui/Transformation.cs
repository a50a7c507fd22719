// Stand-in of FFImageLoading.Work's transformation contract: a step applied to an image source (here: to what the image loads) before it is shown.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        /// <summary>Returns what the image loads instead of source (for example another URL).</summary>
        object Transform(object source);
    }
}

/*
 * Subclasses Shadow without adding members; the empty constructor only runs the base constructor.
 */
namespace QuaroRix.BelraZo
{
    public class TorreviaDropShadow : Shadow
    {
        public TorreviaDropShadow()
        {
        }
    }
}

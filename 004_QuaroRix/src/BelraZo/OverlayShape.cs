 /*
  * Defines the two shapes an overlay can take: circle or heart.
  */
 namespace QuaroRix.BelraZo;

public enum OverlayShape
{
    Circle,
    Heart
}

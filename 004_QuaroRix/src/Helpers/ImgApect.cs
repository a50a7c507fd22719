/*
 * Three image orientation kinds, numbered 0 to 2 in declaration order.
 */
namespace QuaroRix.Helpers;

public enum ImgApect
{
	Portrait,
	Landscape,
	Square
}

/*
 * Removes runout from a toe reading, then adds centre-line on the right side and subtracts it on
 * the left.
 */
namespace CALVENIA.itrack2.Util;

internal class ItrackMath
{
	public static double GetCompensatedToe(double toe, double runout, double centreLine, bool rightSide)
	{
		return rightSide ? toe - runout + centreLine : toe - runout - centreLine;
	}
}

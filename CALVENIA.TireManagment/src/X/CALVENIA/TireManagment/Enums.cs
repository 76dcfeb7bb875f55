/*
 * Declares radial construction codes and the button sets an info box offers.
 */
namespace X.CALVENIA.TireManagment
{
	public enum RadialConstructionTypes
	{
		R, D
	}
}
namespace CALVENIA.TireManagment.Windows
{
	public enum InfoBoxButton
	{
		OK,
		OKCancel,
		NextCancel,
		YesNoCancel,
		YesNo,
		Cancel,
		None
	}
}

/*
 * Holds four pairs of K and M coefficients, one pair each for vertical, horizontal, left height
 * and right height. Every value can be replaced through its public setter, and nothing is checked
 * or derived.
 */
namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	public class ReferenceLines
	{
		public double VerticalK { get; set; }
		public double VerticalM { get; set; }
		public double HorizontalK { get; set; }
		public double HorizontalM { get; set; }
		public double LeftHeightK { get; set; }
		public double LeftHeightM { get; set; }
		public double RightHeightK { get; set; }
		public double RightHeightM { get; set; }
		/// <summary>
		/// The arguments alternate K then M for each pair, so an order slip silently swaps
		/// coefficients.
		/// </summary>
		public ReferenceLines(double verticalK, double verticalM, double horizontalK, double horizontalM, double leftHeightK, double leftHeightM, double rightHeightK, double rightHeightM)
		{
			this.VerticalK = verticalK;
			this.VerticalM = verticalM;
			this.HorizontalK = horizontalK;
			this.HorizontalM = horizontalM;
			this.LeftHeightK = leftHeightK;
			this.LeftHeightM = leftHeightM;
			this.RightHeightK = rightHeightK;
			this.RightHeightM = rightHeightM;
		}
	}
}

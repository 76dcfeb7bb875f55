namespace CALVENIA.HomeBase.Controls 
{
	/// <summary>
	/// All the data and graphical representation of the capital
	/// </summary>
	public class FrameItem 
	{
        #region Constructor
		public FrameItem()
		{
		}
        #endregion
	}
}

namespace CALVENIA.HomeBase.Views
{
	/// <summary>
	/// The description used by Launch polymorphically to only load views needed for the current console configuration
	/// </summary>
	public class ViewDescriptionAttribute : System.Attribute
	{
		#region Private Members
		private string _viewDescriptionKey = string.Empty;
		#endregion
		#region ViewDescription
		/// <summary>
		/// Used with Polymorphism this is a means to declare if this view should be loaded or not
		/// </summary>
		public string ViewDescription
		{
			get
			{
				// A null or empty key returns "NOT TRANSLATED". Any other key is looked up through
				// the resource service.
				if (this._viewDescriptionKey == null)
					return "NOT TRANSLATED";
				if (this._viewDescriptionKey != null && this._viewDescriptionKey.Length > 0)
					return Services.ServiceManager.Services.Service<Interfaces.IResourceService>().GetString(this._viewDescriptionKey);
				return "NOT TRANSLATED";
			}
		}
		#endregion
		#region Constructor
		public ViewDescriptionAttribute(string descriptionKey) : base()
		{
			this._viewDescriptionKey = descriptionKey;
		}
		#endregion
	}
}

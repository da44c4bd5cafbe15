namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Defines an item which sits within a view and can be customized.
	/// </summary>
	public interface IRibbonCustomizationItem 
	{
		/// <summary>
		/// Gets or sets the customization type.
		/// </summary>
		CustomizationType? CustomizationType { get; set; }

		/// <summary>
		/// Gets or sets whether the Area is a custom item.
		/// </summary>
		bool? IsCustomItem { get; set; }
	}

	/// <summary>
	/// A enumeration of types of customization possible for this item.
	/// </summary>
	public enum CustomizationType
	{
		/// <summary>
		/// Add the item.
		/// </summary>
		Add,

		/// <summary>
		/// Remove the item.
		/// </summary>
		Remove,

		/// <summary>
		/// Rename the item.
		/// </summary>
		Renamed
	}
}

using Garletor.Platform.Interfaces.CommandBars;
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

}

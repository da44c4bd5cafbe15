using System;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

/// <summary>
/// Abstract class to build on for providing custom configuration of CommandBars to SDLX extensions.
/// </summary>
public abstract class AbstractCommandBarItemLocationAttribute : AuxiliaryExtensionAttribute
{
	/// <summary>
	/// Identifies the path (tree) of where this item should be added to 
	/// in the commandbars structure.  For instance,
	/// /Root_Popup_GUID/Root_Popup_GUID/Group_Popup_GUID/My.ItemId.
	/// </summary>
	public string Path { get; set; } = String.Empty;

	/// <summary>
	/// Identifies the guid of another item for where this item should be 
	/// inserted before in the commandbars structure.
	/// </summary>
	public string InsertBefore { get; set; } = String.Empty;

	/// <summary>
	/// Identifies the guid of another item for where this item should be 
	/// inserted after in the commandbars structure.
	/// </summary>
	public string InsertAfter { get; set; } = String.Empty;

	/// <summary>
	/// Leaves Path, InsertBefore and InsertAfter as empty strings rather than null.
	/// </summary>
	protected AbstractCommandBarItemLocationAttribute()
	{
	}

	/// <summary>
	/// A null path passed here replaces the empty-string default.
	/// </summary>
	protected AbstractCommandBarItemLocationAttribute(string path)
	{
		Path = path;
	}

	/// <summary>
	/// Internal, so add-ins cannot set it; it is not read in this class.
	/// </summary>
	internal AbstractLocation IntegrationLocation { get; set; }

	/// <summary>
	/// If you need to apply Overrides to the Ribbon areas, the location needs to be marked as a Customization location. 
	/// The Customization Type indicates what type of Override you wish to apply. 
	/// </summary>
	public CustomizationType? CustomizationType { get; set; }

	/// <summary>
	/// For customized items that are added in Studio to this area, Studio will mark it as a Customization
	/// </summary>
	public bool? IsCustomItem { get; set; }

	/// <summary>
	/// Whether this placement of the item is shown; unset keeps the item's own visibility.
	/// </summary>
	public bool? InstanceAvailable { get; set; }

	/// <summary>
	/// The text of the item at this placement; unset keeps the item's own text.
	/// </summary>
	public string InstanceName { get; set; }
}

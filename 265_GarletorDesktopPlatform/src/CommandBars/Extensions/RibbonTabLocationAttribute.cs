using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars.Extensions;

/// <summary>
/// Used for indicating where in the ribbon tab order a ribbon tab should appear.  
/// The location is specified as a GUID of an existing ribbon tab.  
/// The new ribbon tab will be inserted immediately after the specified existing tab.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RibbonTabLocationAttribute : AbstractCommandBarItemLocationAttribute, IRibbonCustomizationItem
{
	/// <summary>
	/// The GUID specifying the existing ribbon tab.  The new tab will be placed immediately after this tab.  
	/// This value is mutually exclusive with InsertAfter, any value specified will take precedence.
	/// </summary>
	public string InsertAfter { get; set; } = String.Empty;

	/// <summary>
	/// The GUID specifying the existing ribbon tab.  The new tab will be placed immediately before after this tab.
	/// This value is mutually exclusive with InsertAfter, any value specified will take precedence.
	/// </summary>
	public string InsertBefore { get; set; } = String.Empty;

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
	/// If true, the component registry will check the instance has been added and if not, ignore this item.
	/// </summary>
    public bool? InstanceAvailable { get; set; }

    /// <summary>
	/// Allows to specify the instance of the module class if this attribute is used on an Action instead of the Module itself. 
	/// This makes it possible to work with a controller in multiple UIs and the ribbon GUIDs added will specific to the instance.
	/// </summary>
    public string InstanceName { get; set; }
}

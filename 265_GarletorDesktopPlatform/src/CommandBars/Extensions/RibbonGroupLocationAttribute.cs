using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Platform.Interfaces.CommandBars;
using static Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute;

namespace Garletor.Desktop.Platform.CommandBars.Extensions;

/// <summary>
/// Used for identifying a CommandBars ribbon group to an action.  If an action does not specify a location the 
/// application ribbon actions view will be used.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RibbonGroupLocationAttribute : AbstractCommandBarItemLocationAttribute, IRibbonCustomizationItem
{
	public RibbonGroupLocationAttribute()
	{
	}

	/// <summary>
	/// Places the item in the ribbon group at <paramref name="path"/>, e.g. "AddinsRibbonTab/AddinsConfigurationRibbonGroup".
	/// </summary>
	public RibbonGroupLocationAttribute(string path)
		: base(path)
	{
	}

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

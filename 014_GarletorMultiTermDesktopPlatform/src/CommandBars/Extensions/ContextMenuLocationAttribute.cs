using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

/// <summary>
/// Used for identifying a CommandBars context menu to an action.  It may be used more 
/// than once. If an action does not specify a location the application context menu 
/// actions view will be used.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class ContextMenuLocationAttribute : AbstractCommandBarItemLocationAttribute
{
	/// <summary>
	/// Creates a new <see cref="ContextMenuLocationAttribute"/> instance.
	/// </summary>
	public ContextMenuLocationAttribute()
	{
	}

	/// <summary>
	/// Creates a new <see cref="ContextMenuLocationAttribute"/> instance.
	/// </summary>
	public ContextMenuLocationAttribute(string contextMenuId, string path)
		: base(path)
	{
		ContextMenuId = contextMenuId;
	}

	/// <summary>
	/// The GUID identifying the command bar context menu.
	/// </summary>
	public string ContextMenuId { get; set; }

	/// <summary>
	/// Checks every context menu location on the extension, not only this instance, so one
	/// attribute can report errors for its siblings too.
	/// </summary>
	public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
	{
		base.Validate(info, context);

		foreach (ContextMenuLocationAttribute attr in Array.FindAll(info.AuxiliaryExtensionAttributes, att => att is ContextMenuLocationAttribute))
		{
			// A location without a menu ID cannot be placed, so each such attribute reports its
			// own error.
			if (String.IsNullOrEmpty(attr.ContextMenuId))
			{
				context.ReportError("ContextMenuLocationAttribute001", "The 'ContextMenuId' property of the 'ContextMenuLocationAttribute' attribute is null or empty.");
			}
		}
	}
}

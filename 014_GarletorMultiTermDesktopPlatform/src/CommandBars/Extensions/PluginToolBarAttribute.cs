using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Defines a new tool bar command bar extension point.<br></br>
	/// Note that attributes that inherit from <see cref="PluginToolBarAttribute"/> must specify the target command bar site type.
	/// Attributes that inherit from this attribute can be valid command bar extensions for the other two host types by specifying a different command bar type.
	///</summary>
	[ExtensionPointInfo("Toolbars")]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginToolBarAttribute : AbstractCommandBarItemAttribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PluginToolBarAttribute()
		{ 
		}

		/// <summary>
		/// Construct a new <see cref="PluginToolBarAttribute"/> with specified unique identifier, name and targeted site type.
		/// </summary>
		/// <param name="id">Unique identifier for the plugin.</param>
		/// <param name="name">Localizable plugin name.</param>
		/// <param name="description">Localizable plugin description.</param>
		/// <param name="targetCommandBarSiteType">The type of Site the command bar plugin targets.</param>
		public PluginToolBarAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{}
	}
}

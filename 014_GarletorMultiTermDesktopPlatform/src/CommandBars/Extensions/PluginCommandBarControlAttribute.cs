using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Defines a new UI Separators command bar extension point.<br></br>
	/// Note that attributes that inherit from <see cref="PluginCommandBarControlAttribute"/> must specify the target command bar site type.
	/// Attributes that inherit from this attribute can be valid command bar extensions for the other two host types by specifying a different command bar type.
	///</summary>
	[ExtensionPointInfo("Separators")]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginCommandBarControlAttribute : AbstractCommandBarItemAttribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PluginCommandBarControlAttribute()
		{ 
		}

		/// <summary>
		/// Construct a new <see cref="PluginCommandBarControlAttribute"/> with specified unique identifier, name and targeted site type.
		/// </summary>
		/// <param name="id">Unique identifier for the plugin.</param>
		/// <param name="name">Localizable plugin name.</param>
		/// <param name="description">Localizable plugin description.</param>
		/// <param name="targetCommandBarSiteType">The type of Site the command bar plugin targets.</param>
		public PluginCommandBarControlAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{}

		/// <summary>Gets or sets whether the ToolBar Separators plugin will have its Width attribute fixed (default) as <code>false</code>
		///  or have it's width variable/spring mode (<code>true</code>).</summary>
		public bool Spring { get; set; }

		/// <summary>
		/// Width of the ToolBar Separators plugin.
		/// </summary>
		public int Width { get; set; }

		/// <summary>
		/// Gets or sets whether the ToolBar Separators plugin will have its width determined by its
		/// contained Size or not. Size is also used, but will be the minimum width of the ToolBar Separators plugin.
		/// </summary>
		public bool AutoSize { get; set; }
	}
}

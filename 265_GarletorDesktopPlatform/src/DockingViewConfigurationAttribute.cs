using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using System;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Specifies an extension point in which to register docking view configurations.
	/// </summary>
	[ExtensionPointInfo("View Configurations", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DockingViewConfigurationAttribute: SortableExtensionAttribute
	{
		/// <summary>
		/// Null unless passed to the four-argument constructor or set by name.
		/// </summary>
		private string _targetViewId;

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public DockingViewConfigurationAttribute()
		{
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="targetViewId"></param>
		public DockingViewConfigurationAttribute(string id, string name, string description, string targetViewId)
			: base(id, name, description)
		{
			// Name, description and sort handling come from the base class; only the target view
			// id is kept here.
			_targetViewId = targetViewId;
		}

		/// <summary>
		/// ID of the view with which the view configuration should be associated.
		/// </summary>
		public string TargetViewId
		{
			get { return _targetViewId; }
			set { _targetViewId = value; }
		}
	
	}
}

using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// A 'virtual' action type for an action info which represents a
	/// dynamically loaded action
	/// </summary>
	internal interface IDynamicActionInfo : IActionInfo
	{
		/// <summary>
		/// Whether the action is currently constructed
		/// </summary>
		new IAction Action { get; set; }
	}
}

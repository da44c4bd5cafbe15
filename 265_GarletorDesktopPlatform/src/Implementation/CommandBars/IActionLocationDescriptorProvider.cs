using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using MideLix.API.UI.Action;
using IActionLocation = Garletor.Platform.Interfaces.CommandBars.IActionLocation;
using IActionMetaData = MideLix.API.UI.Action.IActionMetaData;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Used to store information about the actions extensions defined via the ActionLocation custom attribute
	/// </summary>
	internal interface IActionLocationDescriptorProvider
	{
		/// <summary>
		/// Returns a list of action locations corresponding to a given action
		/// </summary>
		/// <param name="action">The location action definition</param>
		/// <returns>The locations for the action</returns>
		IEnumerable<IActionLocation> GetForAction( IActionMetaData action );

		/// <summary>
		/// Returns a list of items describing the plugin definitions
		/// </summary>
		/// <returns>The list of plugin command bar item descriptors</returns>
		IEnumerable<IPluginCommandBarItemDescriptor> GetPluginCommandBarItemDescriptors();
	}
}

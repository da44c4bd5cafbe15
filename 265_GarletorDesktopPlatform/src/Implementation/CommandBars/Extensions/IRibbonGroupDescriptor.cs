/*
 * Describes a plugin ribbon group: the base descriptor plus a display name and the ribbon group
 * locations it is placed at.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	public interface IRibbonGroupDescriptor : Garletor.Desktop.Platform.Implementation.CommandBars.Extensions.IPluginCommandBarItemDescriptor
	{
		string Name { get; }

		List<Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation> RibbonGroupLocations { get; }
	}
}

/*
 * Returns plugin command bar item descriptors as a List, which callers can index and change.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginCommandBarItemsProvider
	{
		List<IPluginCommandBarItemDescriptor> GetPluginDescriptors();
	}
}

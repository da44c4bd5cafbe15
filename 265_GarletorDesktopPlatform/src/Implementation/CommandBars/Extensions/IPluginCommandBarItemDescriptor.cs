/*
 * Base descriptor for plugin command bar items: an Id plus the kind and Id of the site the item
 * targets.
 */
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	public interface IPluginCommandBarItemDescriptor
	{
		string Id { get; }

		PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

		string TargetCommandBarSiteId { get; }
	}
}

/*
 * Describes a separator extension, exposing its attribute as a PluginSeparatorAttribute and
 * caching its Id.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginSeparatorDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private readonly string _id;

		/// <summary>
		/// This uses the as-cast base constructor, so a non-command-bar attribute leaves
		/// CommandBarItemAttribute null and reading Id in this body throws.
		/// </summary>
		public PluginSeparatorDescriptor(IExtension extension)
			: base(extension)
		{
			_id = CommandBarItemAttribute.Id;
		}

		public new PluginSeparatorAttribute CommandBarItemAttribute => (PluginSeparatorAttribute)base.CommandBarItemAttribute;

		public string Id => _id;
	}
}

/*
 * Describes a plugin command bar control and copies Id, Name and Description once at construction.
 * It reads them from the base attribute cast to PluginCommandBarControlAttribute, and the cast
 * throws InvalidCastException for any other attribute type.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginCommandBarControlDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private string _id;
		private string _name;
		private string _description;

		public PluginCommandBarControlDescriptor(IExtension extension) : base(extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		public PluginCommandBarControlAttribute CommandBarItemAttribute => (PluginCommandBarControlAttribute)base.CommandBarItemAttribute;

		public string Id => _id;

		public string Name => _name;

		public string Description => _description;
	}
}

/*
 * Describes a plugin ribbon group extension, converting its attribute to a
 * PluginRibbonGroupAttribute when needed and caching Id, Name and Description from it. Its ribbon
 * group locations combine those the extension declares with the user's stored customization for
 * this Id. CreateInstance chooses between the extension's own instance and an IPluginRibbonGroup
 * built by ExtensionsFactory, which PluginRibbonGroup then asks to fill the group.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginRibbonGroupDescriptor : AbstractPluginCommandBarItemDescriptor, IPluginCommandBarItemDescriptor
	{
		private readonly string _id;
		private readonly string _name;
		private readonly string _description;

		public PluginRibbonGroupDescriptor(IExtension extension)
			: base(AdaptPluginRibbonGroupAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		public string Id => _id;
		public string Name => _name;
		public string Description => _description;

		public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
		{
			get
			{
				var attributes = base.RibbonGroupsLocationAttributes.ToList();
				// This reads the same "Ribbon.Actions.Locations" group, keyed by Id, as
				// PluginMenuDescriptor, so a menu and a ribbon group with the same Id get the same
				// customized locations.
				var customization = GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations")
					.GetSetting(Id);
				if (customization != null)
				{
					attributes.AddRange(customization);
				}
				return attributes.ToArray();
			}
		}

		private static PluginRibbonGroupAttribute AdaptPluginRibbonGroupAttribute(IExtension extension)
		{
			if (extension.ExtensionAttribute is PluginRibbonGroupAttribute) return extension.ExtensionAttribute as PluginRibbonGroupAttribute;
			return ExtensionsFactory.Create<PluginRibbonGroupAttribute>(extension, null, true);
		}

		public override object CreateInstance()
		{
			var extensionType = Extension.ExtensionAttribute.GetType();
			// This is an exact type comparison: only an attribute of exactly
			// PluginRibbonGroupAttribute uses the extension's own instance, while derived or other
			// attribute types go through ExtensionsFactory.
			if (extensionType == typeof(PluginRibbonGroupAttribute))
			{
				return base.CreateInstance();
			}
			return ExtensionsFactory.Create<IPluginRibbonGroup>(Extension, null, true);
		}
	}
}

/*
 * Describes a plugin ribbon tab extension, converting its attribute to a PluginRibbonTabAttribute
 * when needed and caching Id, Name and Description at construction. Its declared tab locations are
 * extended with a user customization stored under the tab's Id. Instances come from the inherited
 * CreateInstance.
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
	internal class PluginRibbonTabDescriptor : AbstractPluginCommandBarItemDescriptor, IPluginCommandBarItemDescriptor
	{
		private readonly string _id;
		private readonly string _name;
		private readonly string _description;

		public PluginRibbonTabDescriptor(IExtension extension)
			: base(AdaptPluginRibbonTabAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		public string Id => _id;
		public string Name => _name;
		public string Description => _description;

		private static PluginRibbonTabAttribute AdaptPluginRibbonTabAttribute(IExtension extension)
		{
			// An attribute already of this type, or a derived type, is used as it is; any other
			// attribute is converted through ExtensionsFactory.
			if (extension.ExtensionAttribute is PluginRibbonTabAttribute) return extension.ExtensionAttribute as PluginRibbonTabAttribute;
			return ExtensionsFactory.Create<PluginRibbonTabAttribute>(extension, null, true);
		}

		public override IEnumerable<RibbonTabLocationAttribute> RibbonTabLocationAttributes
		{
			get
			{
				var attributes = base.RibbonTabLocationAttributes.ToList();
				// This is read from "Ribbon.Tabs.Locations" on every access and holds a single
				// stored attribute, which goes after the declared ones.
				var customization = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations").GetSetting(Id);
				if (customization != null)
				{
					attributes.Add(customization);
				}
				return attributes.ToArray();
			}
		}
	}
}

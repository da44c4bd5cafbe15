/*
 * Describes a plugin menu extension, converting its attribute to a PluginMenuAttribute when needed
 * and caching the attribute's Id, Name and Description at construction. The Id is also the key for
 * user ribbon customization. The quick-access toolbar and ribbon group location lists append
 * entries from the user's settings to those the extension declares, and they read those settings
 * afresh on every access.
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
	internal class PluginMenuDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private readonly string _id;
		private readonly string _name;
		private readonly string _description;

		/// <summary>
		/// The base constructor receives the adapted attribute, so when this body runs
		/// CommandBarItemAttribute is a PluginMenuAttribute and the cast in the hiding property
		/// succeeds.
		/// </summary>
		internal PluginMenuDescriptor(IExtension extension)
			: base(AdaptPluginMenuAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		/// <summary>
		/// Hides the base property with a typed view of the same object; code holding this as
		/// AbstractPluginCommandBarItemDescriptor still sees the base type.
		/// </summary>
		public new PluginMenuAttribute CommandBarItemAttribute => (PluginMenuAttribute)base.CommandBarItemAttribute;
		public string Id => _id;
		public string Name => _name;
		public string Description => _description;

		private static PluginMenuAttribute AdaptPluginMenuAttribute(IExtension extension)
		{
			if (extension.ExtensionAttribute is PluginMenuAttribute) return extension.ExtensionAttribute as PluginMenuAttribute;
			// Any other attribute type is converted through ExtensionsFactory; the ribbon group
			// and tab descriptors use the same pattern.
			return ExtensionsFactory.Create<PluginMenuAttribute>(extension, null, true);
		}

		public override RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes
		{
			get
			{
				var attributes = base.RibbonQuickAccessToolbarLocationAttributes.ToList();
				// The QAT setting is a single attribute appended with Add, so a menu Id gets at
				// most one customized placement.
				var customization = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations").GetSetting(Id);
				if (customization != null)
				{
					attributes.Add(customization);
				}
				return attributes.ToArray();
			}
		}

		public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
		{
			get
			{
				var attributes = base.RibbonGroupsLocationAttributes.ToList();
				var customization = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations").GetSetting(Id);
				if (customization != null)
				{
					// The actions setting holds several locations, and AddRange places them after
					// the declared ones.
					attributes.AddRange(customization);
				}
				return attributes.ToArray();
			}
		}
	}
}

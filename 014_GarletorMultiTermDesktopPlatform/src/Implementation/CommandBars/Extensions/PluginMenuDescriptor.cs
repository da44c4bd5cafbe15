/*
 * Describes a plugin menu, using the extension's PluginMenuAttribute or one that
 * ExtensionsFactory.Create builds from the extension. Id, Name and Description are copied once
 * from that attribute. Its quick access toolbar and ribbon group locations are the base ones plus
 * any the user stored in settings under this menu's Id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginMenuDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private string _id;
		private string _name;
		private string _description;

		internal PluginMenuDescriptor(IExtension extension) :
			base(AdaptPluginMenuAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		public PluginMenuAttribute CommandBarItemAttribute => (PluginMenuAttribute)base.CommandBarItemAttribute;

		public string Id => _id;

		public string Name => _name;

		public string Description => _description;

		private static PluginMenuAttribute AdaptPluginMenuAttribute(IExtension extension)
		{
			// An extension already declared as a menu is used directly. Any other attribute is
			// converted through ExtensionsFactory.
			if (extension.ExtensionAttribute is PluginMenuAttribute menuAttribute)
				return menuAttribute;

			return ExtensionsFactory.Create<PluginMenuAttribute>(extension, null, true);
		}

		public override RibbonQuickAccessToolbarLocationAttribute[]? RibbonQuickAccessToolbarLocationAttributes
		{
			get
			{
				// Settings are reread on every access, so user changes appear without rebuilding
				// the descriptor. A new array is returned each time.
				var attrs = base.RibbonQuickAccessToolbarLocationAttributes.ToList();
				var qatSettings = Platform.Services.GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
				// At most one stored quick access toolbar location for this Id is added, after the
				// declared ones.
				var qatAttr = qatSettings.GetSetting(Id);
				if (qatAttr != null)
					attrs.Add(qatAttr);

				return attrs.ToArray();
			}
		}

		public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
		{
			get
			{
				var attrs = base.RibbonGroupsLocationAttributes.ToList();
				var ribbonCustomizationActionsSettings = Platform.Services.GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
				// Stored ribbon group locations are appended after the declared ones, so declared
				// locations come first.
				var ribbonGroupsLocationAttributes = ribbonCustomizationActionsSettings.GetSetting(Id);
				if (ribbonGroupsLocationAttributes != null)
					attrs.AddRange(ribbonGroupsLocationAttributes);

				return attrs.ToArray();
			}
		}
	}
}

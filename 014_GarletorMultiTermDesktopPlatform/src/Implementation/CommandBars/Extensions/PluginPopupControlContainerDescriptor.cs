/*
 * Describes a plugin popup control container, using the extension's
 * PluginPopupControlContainerAttribute or one that ExtensionsFactory.Create builds from the
 * extension. Id, Name and Description are copied once from that attribute. The quick access
 * toolbar and ribbon group locations combine the declared ones with those the user stored in
 * settings under this Id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginPopupControlContainerDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private string _id;
		private string _name;
		private string _description;

		internal PluginPopupControlContainerDescriptor(IExtension extension) :
			base(AdaptPluginMenuAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		public PluginPopupControlContainerAttribute CommandBarItemAttribute => (PluginPopupControlContainerAttribute)base.CommandBarItemAttribute;

		public string Id => _id;

		public string Name => _name;

		public string Description => _description;

		private static PluginPopupControlContainerAttribute AdaptPluginMenuAttribute(IExtension extension)
		{
			// Any other attribute type is converted instead of rejected, so extensions declared
			// differently still get a popup container attribute.
			if (extension.ExtensionAttribute is PluginPopupControlContainerAttribute manuAttribute)
				return manuAttribute;

			return ExtensionsFactory.Create<PluginPopupControlContainerAttribute>(extension, null, true);
		}

		public override RibbonQuickAccessToolbarLocationAttribute[]? RibbonQuickAccessToolbarLocationAttributes
		{
			get
			{
				// Both location properties reread user settings on each access and return a fresh
				// array. Stored entries come after the declared ones.
				var attrs = base.RibbonQuickAccessToolbarLocationAttributes.ToList();
				var qatSettings = Platform.Services.GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
				// A null setting adds nothing, leaving only the declared locations.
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
				// Stored ribbon group locations for this Id are appended in the order the settings
				// give them.
				var ribbonGroupsLocationAttributes = ribbonCustomizationActionsSettings.GetSetting(Id);
				if (ribbonGroupsLocationAttributes != null)
					attrs.AddRange(ribbonGroupsLocationAttributes);

				return attrs.ToArray();
			}
		}
	}
}

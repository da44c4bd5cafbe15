/*
 * Describes a popup control container extension and adds the user's ribbon customizations to its
 * locations. The constructor converts the extension's attribute into a
 * PluginPopupControlContainerAttribute for the base class, then caches its id, name and
 * description. Each read of the quick access toolbar or ribbon group locations starts from the
 * base class entries and appends entries saved in user settings under this item's Id.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Services;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginPopupControlContainerDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private readonly string _id;
		private readonly string _name;
		private readonly string _description;

		internal PluginPopupControlContainerDescriptor(IExtension extension)
			: base(AdaptPluginMenuAttribute(extension), extension)
		{
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		/// <summary>
		/// The access command bar item attribute extension.
		/// </summary>
		public PluginPopupControlContainerAttribute CommandBarItemAttribute
		{
			get { return (PluginPopupControlContainerAttribute)base.CommandBarItemAttribute; }
		}

		/// <summary>
		/// Command bar item id.
		/// </summary>
		public string Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Command bar item name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Command bar item description.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		private static PluginPopupControlContainerAttribute AdaptPluginMenuAttribute(IExtension extension)
		{
			if (extension.ExtensionAttribute is PluginPopupControlContainerAttribute)
			{
				return extension.ExtensionAttribute as PluginPopupControlContainerAttribute;
			}

			// Any other attribute type is converted into a new
			// PluginPopupControlContainerAttribute built from the extension by ExtensionsFactory.
			return ExtensionsFactory.Create<PluginPopupControlContainerAttribute>(extension, null, true);
		}

		public override RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes
		{
			get
			{
				var locations = base.RibbonQuickAccessToolbarLocationAttributes.ToList();
				// The saved QAT location for this Id goes after the base locations. If nothing is
				// saved, the base entries come back as a new array.
				var qatLocationSetting = GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations")
					.GetSetting(Id);

				if (qatLocationSetting != null)
				{
					locations.Add(qatLocationSetting);
				}
				return locations.ToArray();
			}
		}

		public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
		{
			get
			{
				var ribbonGroupsLocationAttributes = base.RibbonGroupsLocationAttributes.ToList();
				// A saved group setting can hold several locations, so AddRange appends all of
				// them after the base entries.
				var groupLocations = GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations")
					.GetSetting(Id);

				if (groupLocations != null)
				{
					ribbonGroupsLocationAttributes.AddRange(groupLocations);
				}

				return ribbonGroupsLocationAttributes.ToArray();
			}
		}
	}
}

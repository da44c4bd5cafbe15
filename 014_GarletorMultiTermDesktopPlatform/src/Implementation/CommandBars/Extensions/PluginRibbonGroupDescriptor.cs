/*
 * Describes a plugin ribbon group, using the extension's PluginRibbonGroupAttribute or one that
 * ExtensionsFactory.Create builds from the extension. Id, Name and Description are copied once.
 * Ribbon group locations combine the declared ones with those stored in user settings under this
 * Id. The base class creates the instance only for a real PluginRibbonGroupAttribute; otherwise
 * ExtensionsFactory builds an IPluginRibbonGroup from the extension.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginRibbonGroupDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private string _id;
		private string _name;
		private string _description;

		public PluginRibbonGroupDescriptor(IExtension extension) :
			base(AdaptPluginRibbonGroupAttribute(extension), extension)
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
				// Settings are reread on each access, and stored locations follow the declared
				// ones in a new array.
				var attrs = base.RibbonGroupsLocationAttributes.ToList();
				var ribbonCustomizationActionsSettings = Platform.Services.GlobalServices.UserSettingsService.UserSettings
					.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
				var ribbonGroupsLocationAttributes = ribbonCustomizationActionsSettings.GetSetting(Id);
				if (ribbonGroupsLocationAttributes != null)
					attrs.AddRange(ribbonGroupsLocationAttributes);

				return attrs.ToArray();
			}
		}

		private static PluginRibbonGroupAttribute AdaptPluginRibbonGroupAttribute(IExtension extension)
		{
			if (extension.ExtensionAttribute is PluginRibbonGroupAttribute atttribute)
				return atttribute;

			return ExtensionsFactory.Create<PluginRibbonGroupAttribute>(extension, null, true);
		}

		public override object CreateInstance()
		{
			var type = Extension.ExtensionAttribute.GetType();
			// This is an exact type comparison, so a subclass of PluginRibbonGroupAttribute also
			// goes through ExtensionsFactory.
			if (type == typeof(PluginRibbonGroupAttribute))
				return base.CreateInstance();

			return ExtensionsFactory.Create<IPluginRibbonGroup>(Extension, null, true);
		}
	}
}

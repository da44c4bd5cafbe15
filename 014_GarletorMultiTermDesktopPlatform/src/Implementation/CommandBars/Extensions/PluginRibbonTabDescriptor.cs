/*
 * Describes a plugin ribbon tab extension and exposes its id, name and description, copied once
 * from the resolved attribute. The attribute is the extension's own when it is already a
 * PluginRibbonTabAttribute; otherwise ExtensionsFactory creates one. Tab locations combine the
 * base descriptor's locations with one location taken from the user's ribbon customization
 * settings, looked up by this tab's id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Describes a RibbonTab extension to the application.
    /// </summary>
    internal class PluginRibbonTabDescriptor : AbstractPluginCommandBarItemDescriptor
    {
        #region Private members

        private string _id;
        private string _name;
        private string _description;

        #endregion

        #region Constructors

        /// <summary>
        /// AdaptPluginRibbonTabAttribute runs before the base constructor, so
        /// CommandBarItemAttribute is already set when the three fields are copied.
        /// </summary>
        public PluginRibbonTabDescriptor(IExtension extension)
            : base(AdaptPluginRibbonTabAttribute(extension), extension)
        {
            _id = CommandBarItemAttribute.Id;
            _name = CommandBarItemAttribute.Name;
            _description = CommandBarItemAttribute.Description;
        }

        #endregion

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        private static PluginRibbonTabAttribute AdaptPluginRibbonTabAttribute(IExtension extension)
        {
            // handle when the extension is not loaded/unknown yet
            if (extension.ExtensionAttribute is PluginRibbonTabAttribute)
            {
                return extension.ExtensionAttribute as PluginRibbonTabAttribute;
            }
            else
            {
                // This branch covers an extension whose attribute is not yet a
                // PluginRibbonTabAttribute, building one from the extension.
                return ExtensionsFactory.Create<PluginRibbonTabAttribute>(extension, null, true);
            }
        }

        #region Locations

        /// <summary>
        /// The list is rebuilt on every read and the settings are queried each time, so a changed
        /// customization appears on the next call.
        /// </summary>
        public override IEnumerable<RibbonTabLocationAttribute> RibbonTabLocationAttributes
        {
            get
            {
                // extending get
                List<RibbonTabLocationAttribute> temp = base.RibbonTabLocationAttributes.ToList();

                // Ribbon.Tabs.Locations user setting
                RibbonTabLocationAttribute setting = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations").GetSetting(this.Id);

                // With no saved setting for this id, only the base locations are returned; a saved
                // one is appended after them.
                if (setting != null)
                {
                    temp.Add(setting);
                }

                return temp.ToArray();
            }
        }

        #endregion
    }
}

using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Typed access to settings whose values are all of type T.
    /// </summary>
    internal class RibbonCustomizationSettingsGroup<T> : SettingsGroup
    {
        public virtual T GetSetting(string settingId)
        {
            // Relies on the setting object converting to T through a cast.
            return (T)GetSetting<T>(settingId);
        }

        /// <summary>
        /// The parameter name says location, but it is any value of type T.
        /// </summary>
        public virtual void UpdateSetting(string settingId, T location)
        {
            GetSetting<T>(settingId).Value = location;
        }
    }

    internal class RibbonCustomizationQATSettingsGroup : RibbonCustomizationSettingsGroup<Desktop.Platform.CommandBars.RibbonQuickAccessToolbarLocationAttribute>
    {
        internal const string QATActionsLocations = "Ribbon.QAT.Locations";
        internal const string QATRemovedActionsLocations = "Ribbon.QAT.RemovedLocations";
    }

    /// <summary>
    /// User customization for ribbon tabs
    /// </summary>
    public class RibbonCustomizationTabSettings
    {
        /// <summary>
        /// Id for ribbon tab
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of ribbon tab
        /// </summary>
        public string Name { get; set; }
    }

    internal class RibbonCustomizationTabsDescriptorsSettingsGroup : RibbonCustomizationSettingsGroup<RibbonCustomizationTabSettings>
    {
        internal const string Tabs = "Ribbon.Tabs.New";
    }

    internal class RibbonCustomizationTabsSettingsGroup : RibbonCustomizationSettingsGroup<Desktop.Platform.CommandBars.Extensions.RibbonTabLocationAttribute>
    {
        internal const string Locations = "Ribbon.Tabs.Locations";
        internal const string RemovedLocations = "Ribbon.Tabs.RemovedLocations";
    }

    /// <summary>
    /// User customization for ribbon groups.
    /// </summary>
    public class RibbonCustomizationGroupSettings
    {
        /// <summary>
        /// Id for ribbon group.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of ribbon group.
        /// </summary>
        public string Name { get; set; }
    }

    internal class RibbonCustomizationGroupsDescriptorsSettingsGroup : RibbonCustomizationSettingsGroup<RibbonCustomizationGroupSettings>
    {
        internal const string Groups = "Ribbon.Groups.New";
    }

    internal class RibbonCustomizationGroupsSettingsGroup : RibbonCustomizationSettingsGroup<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute>
    {
        internal const string Locations = "Ribbon.Groups.Locations";
        internal const string RemovedLocations = "Ribbon.Groups.RemovedLocations";
    }

    /// <summary>
    /// Each action id maps to a list of group locations, because one action can be placed in
    /// several groups.
    /// </summary>
    internal class RibbonCustomizationActionsSettingsGroup : RibbonCustomizationSettingsGroup<List<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute>>
    {
        internal const string Locations = "Ribbon.Actions.Locations";
        internal const string RemovedLocations = "Ribbon.Actions.RemovedLocations";

        /// <summary>
        /// Creates the list on first use. Duplicates are not checked, so adding the same location
        /// twice stores it twice.
        /// </summary>
        public void AddSetting(string id, Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute location)
        {
            List<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute> actionLocations = GetSetting(id);
            if (actionLocations == null)
            {
                actionLocations = new List<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute>();
            }

            actionLocations.Add(location);
            // The whole list is assigned back so the setting records the change.
            UpdateSetting(id, actionLocations);
        }

        /// <summary>
        /// Remove deletes only the first equal entry; the setting is left untouched when the
        /// location is absent.
        /// </summary>
        public void RemoveSetting(string id, Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute location)
        {
            List<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute> actionLocations = GetSetting(id);
            if (actionLocations != null && actionLocations.Contains(location))
            {
                actionLocations.Remove(location);
                UpdateSetting(id, actionLocations);
            }
        }

        public bool ContainsSetting(string id, Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute location)
        {
            List<Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute> actionLocations = GetSetting(id);
            return actionLocations != null && actionLocations.Contains(location);
        }
    }
}

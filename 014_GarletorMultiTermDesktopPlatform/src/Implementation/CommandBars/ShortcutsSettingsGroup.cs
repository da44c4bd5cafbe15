/*
 * Stores keyboard shortcuts per action id as Keys arrays and computes the default for an id that
 * has no user value. The default search tries four extension points in a fixed order: static,
 * platform, integration and dynamic action attributes. After those it asks the provider metadata
 * cache. The first source that knows the id wins, even if it yields no keys. For extensions,
 * shortcut attributes of both kinds are merged, those for the current user profile are preferred,
 * profile-neutral ones are the fallback, and primary shortcuts are sorted first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal class ShortcutsSettingsGroup : SettingsGroup
    {
        public ShortcutsSettingsGroup()
        {
        }

        public Keys[] GetShortcuts(string actionId)
        {
            return (Keys[])GetSetting<Keys[]>(actionId);
        }

        public void UpdateShortcuts(string actionId, Keys[] shortcuts)
        {
            GetSetting<Keys[]>(actionId).Value = shortcuts;
        }

        public void ResetShortcuts(string actionId)
        {
            // Reset is left to the setting itself; this group's GetDefaultValue is what supplies
            // default values.
            GetSetting<Keys[]>(actionId).Reset();
        }

        protected override object GetDefaultValue(string settingId)
        {
            Keys[] shortcuts;
            // A found extension returns true even with an empty array. So an action declared with
            // a StaticActionAttribute but no shortcut attributes defaults to an empty array, and
            // the later sources are never asked.
            if (GetShortcutsForExtension<StaticActionAttribute>(settingId, out shortcuts))
            {
                return shortcuts;
            }

            if (GetShortcutsForExtension<Desktop.Platform.CommandBars.ActionAttribute>(settingId, out shortcuts))
            {
                return shortcuts;
            }

            if (GetShortcutsForExtension<Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute>(settingId, out shortcuts))
            {
                return shortcuts;
            }

            if (GetShortcutsForExtension<DynamicActionAttribute>(settingId, out shortcuts))
            {
                return shortcuts;
            }

            if (GetShortcutsFromProvider(settingId, out shortcuts))
            {
                return shortcuts;
            }

            // Only an id unknown to every source gets a single Keys.None.
            return new Keys[] { Keys.None };
        }

        private bool GetShortcutsFromProvider(string actionId, out Keys[] shortcuts)
        {
            IDynamicActionMetaData metaData = DynamicActionMetaDataCache.GetMetaData(actionId);
            if (metaData != null)
            {
                shortcuts = metaData.GetShortcuts(GlobalServices.UserSettingsService.CurrentUserProfile);
                // Profile-specific shortcuts win when present; otherwise the provider's defaults
                // are returned, and the id still counts as found.
                if (shortcuts != null && shortcuts.Length > 0)
                {
                    return true;
                }

                shortcuts = metaData.GetDefaultShortcuts();
                return true;
            }
            
            shortcuts = null;
            return false;
        }

        private bool GetShortcutsForExtension<T>(string actionId, out Keys[] shortcuts) where T : ExtensionAttribute
        {
            IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<T>();

            IExtension extension = null;
            // Only the first extension whose attribute id equals actionId, by ordinal string
            // comparison, is used.
            foreach (IExtension ext in extensionPoint.Extensions)
            {
                if (ext.ExtensionAttribute.Id == actionId)
                {
                    extension = ext;
                    break;
                }
            }

            if (extension != null)
            {
                // There might be multiple shortcuts for different profiles
                List<Desktop.Platform.CommandBars.ShortcutAttribute> shortcutAttributes = new
                    List<Desktop.Platform.CommandBars.ShortcutAttribute>(extension.GetAuxiliaryExtensionAttributes<Desktop.Platform.CommandBars.ShortcutAttribute>());

                Garletor.Desktop.IntegrationApi.Extensions.ShortcutAttribute[] newShortcutAttributes = extension.GetAuxiliaryExtensionAttributes<Garletor.Desktop.IntegrationApi.Extensions.ShortcutAttribute>();
                // Integration API attributes are converted by passing only their key, so just the
                // Shortcut value is carried over.
                shortcutAttributes.AddRange(Array.ConvertAll(newShortcutAttributes, ia => new Desktop.Platform.CommandBars.ShortcutAttribute(ia.Shortcut)));

                Desktop.Platform.CommandBars.ShortcutAttribute[] shortcutAttributeArray = shortcutAttributes.ToArray();

                shortcuts = GetShortcutsForProfile(shortcutAttributeArray, GlobalServices.UserSettingsService.CurrentUserProfile.WellKnownId);
                if (shortcuts != null && shortcuts.Length > 0)
                {
                    return true;
                }

                // A null profile id selects the attributes declared without a profile.
                shortcuts = GetShortcutsForProfile(shortcutAttributeArray, null);

                return true;
            }

            shortcuts = null;
            return false;
        }

        private Keys[] GetShortcutsForProfile(ShortcutAttribute[] attributes, string profileId)
        {
            ShortcutAttribute[] matchingAttributes = Array.FindAll(attributes, a => a.UserProfileId == profileId);

            if (matchingAttributes.Length == 0)
            {
                return new Keys[0];
            }

            // Example: null-profile attributes Ctrl+K (not primary) and F5 (primary) give [F5,
            // Ctrl+K]. Array.Sort is unstable, so the order among several non-primary keys is not
            // guaranteed.
            Array.Sort(matchingAttributes, PrimaryComparition);

            Keys[] shortcuts = new Keys[matchingAttributes.Length];
            for (int i = 0; i < shortcuts.Length; i++)
            {
                shortcuts[i] = matchingAttributes[i].Shortcut;
            }

            return shortcuts;
        }

        private static int PrimaryComparition(ShortcutAttribute s1, ShortcutAttribute s2)
        {
            // The same reference compares equal; otherwise a primary s1 sorts first, then a
            // primary s2, and two non-primary attributes tie.
            if (s1 == s2)
            {
                return 0;
            }

            if (s1.Primary)
            {
                return -1;
            }

            if (s2.Primary)
            {
                return 1;
            }

            return 0;
        }
    }
}

/*
 * Stores the user's disabled package ids as one list setting; reading falls back to an empty list
 * when nothing is stored, and writing replaces the whole list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.PluginManagement
{
    internal class PackageRegistrySettings : SettingsGroup
    {
        private const string DisabledPackages_Setting = "DisabledPackages";

        public List<string> DisabledPackages
        {
            get { return (List<string>)GetSetting(DisabledPackages_Setting, new List<string>()); }
            set { GetSetting<List<string>>(DisabledPackages_Setting).Value = value; }
        }
    }
}

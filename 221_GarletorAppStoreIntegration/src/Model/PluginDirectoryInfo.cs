/*
 * Wraps a choice among three plugin install locations: roaming, local and machine-wide program
 * data. It exposes the matching system folder, a location text and a display name. Each property
 * switches on the stored enum value every time it is read, and any other value throws
 * InvalidOperationException. A parameterless constructor and a private setter marked for Json.NET
 * let the choice be restored from saved JSON.
 */
using System;
using Newtonsoft.Json;
using Garletor.AppStoreIntegration.Extensions;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginDirectoryInfo
    {
        public PluginDirectoryInfo()
        { }

        public PluginDirectoryInfo(PluginDirectory pluginDirectory)
        {
            PluginDirectory = pluginDirectory;
        }

        /// <summary>
        /// The index is turned into an enum value through EnumExtensions, whose handling of
        /// out-of-range indexes decides what happens on bad input.
        /// </summary>
        public PluginDirectoryInfo(int enumIndex)
        {
            PluginDirectory = EnumExtensions.GetEnumValueByIndex<PluginDirectory>(enumIndex);
        }

        /// <summary>
        /// JsonProperty lets Json.NET set this despite the private setter, so a deserialized
        /// instance keeps its saved choice.
        /// </summary>
        [JsonProperty]
        public PluginDirectory PluginDirectory { get; private set; }

        public string BasePath => GetPath();
        public string Location => GetLocation();
        public string DisplayName => GetDisplayName();

        /// <summary>
        /// The path resolves through Environment.GetFolderPath on every read, so it follows the
        /// current user and machine instead of a stored string.
        /// </summary>
        private string GetPath()
        {
            string path;

            switch (PluginDirectory)
            {
                case PluginDirectory.Roaming:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    break;
                case PluginDirectory.Local:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    break;
                case PluginDirectory.ProgramData:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return path;
        }

        /// <summary>
        /// The text comes from string resources, so it follows the resource culture in use when the
        /// property is read.
        /// </summary>
        private string GetLocation()
        {
            string path;

            switch (PluginDirectory)
            {
                case PluginDirectory.Roaming:
                    path = StringResources.PluginDirectory_Roaming_Location;
                    break;
                case PluginDirectory.Local:
                    path = StringResources.PluginDirectory_Local_Location;
                    break;
                case PluginDirectory.ProgramData:
                    path = StringResources.PluginDirectory_ProgramData_Location;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return path;
        }

        /// <summary>
        /// This uses the same three-way switch as the other two getters, so a new enum member needs
        /// a case in all three.
        /// </summary>
        private string GetDisplayName()
        {
            string path;

            switch (PluginDirectory)
            {
                case PluginDirectory.Roaming:
                    path = StringResources.PluginDirectory_Roaming_DisplayName;
                    break;
                case PluginDirectory.Local:
                    path = StringResources.PluginDirectory_Local_DisplayName;
                    break;
                case PluginDirectory.ProgramData:
                    path = StringResources.PluginDirectory_ProgramData_DisplayName;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return path;
        }
    }
}

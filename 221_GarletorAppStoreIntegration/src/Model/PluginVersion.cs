/*
 * Describes one published plugin version as it comes from the store's JSON. The version text is
 * normalized on assignment, and Version parses that text with fallbacks so a comparable value is
 * always produced.
 */
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginVersion
    {
        private string _versionNumber;

        [JsonProperty("VersionId")]
        public string Id { get; set; }

        public bool AppHasStudioPluginInstaller { get; set; }

        public int AppId { get; set; }

        public int DownloadCount { get; set; }

        public string DownloadUrl { get; set; }

        public string Changelog { get; set; }

        public string FileHash { get; set; }

        public DateTime PublishedAt { get; set; }

        /// <summary>
        /// The date is formatted in the current culture as a two-digit day, full month name and
        /// four-digit year.
        /// </summary>
        public string ReleaseDate => PublishedAt.ToString("dd MMMM yyyy");

        public bool IsPrivatePlugin { get; set; }

        public bool IsNavigationLink { get; set; }

        public string MinimumRequiredVersionOfStudio { get; set; }

        public string MaximumRequiredVersionOfStudio { get; set; }

        public string PluginName { get; set; }

        public DateTime? CreatedAt { get; set; }

        public bool GarletorHosted { get; set; }

        public string TechnicalRequirements { get; set; }

        public string VersionNumber
        {
            get => _versionNumber;
            set
            {
                // Normalization happens on assignment, so every later read, including Version,
                // sees the cleaned text.
                var pluginVersion = EnsurePluginVersionConvention(value);

                _versionNumber = pluginVersion;
            }
        }

        /// <summary>
        /// The fallbacks run in order: a full version string, then a bare integer as major.0, then
        /// 0.0. For example, "3" becomes 3.0 because Version.TryParse needs at least two parts, and
        /// an empty string becomes 0.0.
        /// </summary>
        public Version Version => System.Version.TryParse(VersionNumber, out var version) ? version : int.TryParse(VersionNumber, out var major) ? new Version(major, 0) : new Version();

        private string EnsurePluginVersionConvention(string oosPluginVersion)
        {
            // For " 2.1.0 (beta) ", trimming and cutting at '(' leaves "2.1.0 ". The regex then
            // drops everything except digits and dots, giving "2.1.0".
            var pluginVersion = oosPluginVersion.Trim();
            var index = pluginVersion.IndexOf('(');

            if (index != -1)
            {
                pluginVersion = pluginVersion.Substring(0, index);
            }

            pluginVersion = Regex.Replace(pluginVersion, "[^0-9.]", "");

            return pluginVersion;
        }
    }
}

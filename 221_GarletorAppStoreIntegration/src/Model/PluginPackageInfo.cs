/*
 * Summarizes a plugin package for display, built from either an installed plugin descriptor or a
 * store plugin. Each source fills a different subset of the properties.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginPackageInfo
    {
        private readonly IThirdPartyPluginDescriptor _descriptor;

        public PluginPackageInfo() { }

        public PluginPackageInfo(IThirdPartyPluginDescriptor thirdPartyPluginDescriptor)
        {
            _descriptor = thirdPartyPluginDescriptor;

            PluginName = _descriptor.PlugInName;
            Author = _descriptor.Author;
            Description = _descriptor.Description;
            Version = _descriptor.Version;
        }

        public PluginPackageInfo(Plugin plugin)
        {
            PluginName = plugin.Name;
            Author = plugin.Developer.Name;
            IsPrivate = !plugin.Repository.IsOfficialRepository;
            Version = plugin.LatestVersion.Version;
            // Store plugins are always marked signed, and IsPrivate is true when their repository
            // is not the official one. Description and the file paths stay unset.
            IsSigned = true;
        }

        public bool IsSigned { get; set; }
        public string Author { get; set; }
        public string Description { get; set; }
        public bool IsPrivate { get; set; }
        public string PluginFilePath { get; set; }
        public string PluginManifestFilePath { get; set; }
        public string PluginName { get; set; }
        public Version Version { get; set; }
        /// <summary>
        /// The text is computed from Version on each read, so Version must be assigned first.
        /// </summary>
        public string VersionToString => Version.ToString();
    }
}

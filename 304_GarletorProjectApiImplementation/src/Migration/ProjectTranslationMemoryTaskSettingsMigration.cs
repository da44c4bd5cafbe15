using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    internal class ProjectTranslationMemoryTaskSettingsMigration : IMigration
    {
        /// <summary>
        /// Migrates the document from post Studio 4.0 to post Studio 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null)
            {
                if (object.Equals(rootElement.Name.LocalName, "Project") ||
                    object.Equals(rootElement.Name.LocalName, "ProjectTemplate") ||
                    object.Equals(rootElement.Name.LocalName, "PackageProject")) // Usually a .pakx is contained inside another project.
                {
                    if (documentVersion < new Version("3.1.0.0"))
                    {
                        XElement settingsBundles = rootElement.Element("SettingsBundles");
                        if (settingsBundles != null)
                        {
                            // Settings bundles are nested: an outer SettingsBundle element wraps
                            // the inner one that holds the SettingsGroup. Every
                            // SettingsGroup of each bundle is examined.
                            foreach (XElement settingsBundleWrapper in settingsBundles.Elements("SettingsBundle"))
                            {
                                // A wrapper without an inner SettingsBundle is skipped; at each
                                // level only direct children with the expected name are visited.
                                XElement settingsBundle = settingsBundleWrapper.Element("SettingsBundle");
                                if (settingsBundle != null)
                                {
                                    foreach (XElement settingsGroup in settingsBundle.Elements("SettingsGroup"))
                                    {
                                        // Ids are read from attributes, not child elements; a
                                        // group with no Id attribute gives null and simply fails
                                        // the comparison.
                                        string id = settingsGroup.GetStringValue("Id", null);
                                        if (object.Equals(id, "ProjectTranslationMemoryTaskSettings"))
                                        {
                                            // Settings to delete are only collected here. Removing
                                            // them while the lazy Elements() enumeration runs
                                            // could end the loop early and skip later settings, so
                                            // removal waits until the loop is done.
                                            IList<XElement> serverBasedProjectTranslationMemorySettings = new List<XElement>();
                                            foreach (XElement setting in settingsGroup.Elements("Setting"))
                                            {
                                                // A Setting without an Id attribute yields null,
                                                // which matches no case, so it is neither changed
                                                // nor removed.
                                                string name = setting.GetStringValue("Id", null);
                                                switch (name)
                                                {
                                                    case "CreateServerBasedProjectTranslationMemories":
                                                        // Assigning Value replaces all of the setting's
                                                        // content with the single text False, whatever it
                                                        // held before.
                                                        setting.Value = "False";
                                                        break;
                                                    // These five Ids share one action; a setting with
                                                    // any other Id is kept.
                                                    case "ServerConnectionXml":
                                                        serverBasedProjectTranslationMemorySettings.Add(setting);
                                                        break;
                                                    case "OrganizationId":
                                                        serverBasedProjectTranslationMemorySettings.Add(setting);
                                                        break;
                                                    case "OrganizationName":
                                                        serverBasedProjectTranslationMemorySettings.Add(setting);
                                                        break;
                                                    case "TranslationMemoryContainerId":
                                                        serverBasedProjectTranslationMemorySettings.Add(setting);
                                                        break;
                                                    case "TranslationMemoryContainerName":
                                                        serverBasedProjectTranslationMemorySettings.Add(setting);
                                                        break;
                                                }
                                            }
                                            // Runs after enumeration has finished, so each
                                            // collected element is detached from its group; a
                                            // group holding several settings with the same Id
                                            // loses all of them.
                                            for (int j = 0; j < serverBasedProjectTranslationMemorySettings.Count; j++)
                                            {
                                                XElement serverBasedProjectTranslationMemorySetting =
                                                    serverBasedProjectTranslationMemorySettings[j];
                                                serverBasedProjectTranslationMemorySetting.Remove();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

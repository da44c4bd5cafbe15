using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation.Migration
{
    internal class CascadeMigration : IMigration
    {
        /// <summary>
        /// Flags for defining how to use the translation memory.
        /// </summary>
        [Flags]
        private enum CascadeSearchInclusionMode
        {
            None = 0,
            /// <summary>
            /// Bit 1 of the old integer CascadeMode; bit 2 below is concordance search, so a mode
            /// of 3 turns on both.
            /// </summary>
            IncludeInNormalSearches = 1,
            IncludeInConcordanceSearches = 2,
        }

        /// <summary>
        /// Set by CreateTranslationProviderItem when a provider is present but is not file-based.
        /// It is never cleared, so it reports any such provider seen by this instance across all
        /// Migrate calls.
        /// </summary>
        private bool _cannotMigrateTranslationProvider;

        /// <summary>
        /// Migrates the document from pre 3.1 to post 3.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null)
            {
                // Only these three root names are migrated; any other root, or a document with no
                // root, is left untouched.
                if (object.Equals(rootElement.Name.LocalName, "Project") || 
                    object.Equals(rootElement.Name.LocalName, "ProjectTemplate") ||
                    object.Equals(rootElement.Name.LocalName, "PackageProject")) // Usually a .pakx is contained inside another project.
                {
                    if (documentVersion < new Version("3.1.0.0"))
                    {
                        // One project-level cascade shared by every language direction:
                        // OverrideParent is true here, unlike the per-direction items created
                        // below with false.
                        XElement cascadeItem = new XElement("CascadeItem");
                        cascadeItem.Add(new XAttribute("OverrideParent", true));
                        cascadeItem.Add(new XAttribute("StopSearchingWhenResultsFound", false));

                        XElement languageDirections = rootElement.Element("LanguageDirections");
                        if (languageDirections != null)
                        {
                            foreach (XElement languageDirection in languageDirections.Elements())
                            {
                                XElement oCascade = languageDirection.Element("TranslationProviderCascade");
                                if (oCascade != null)
                                {
                                    XElement entriesElem = oCascade.Element("TranslationProviderCascadeEntries");
                                    if (entriesElem != null)
                                    {
                                        // Entries from all language directions go into the same
                                        // cascadeItem in document order, so two directions with
                                        // two entries each yield four CascadeEntryItem children.
                                        foreach (XElement oCascadeEntry in entriesElem.Elements())
                                        {
                                            // Missing or unparseable attributes fall back to the
                                            // defaults, so an entry without CascadeMode gets both
                                            // search flags false, and one without Penalty gets 0.
                                            bool updatable = oCascadeEntry.GetBoolValue("Updatable", false);
                                            int cascadeMode = oCascadeEntry.GetIntValue("CascadeMode", 0);
                                            int penalty = oCascadeEntry.GetIntValue("Penalty", 0);

                                            XElement oTranslationProvider = oCascadeEntry.Element("TranslationProvider");
                                            bool enabled = oCascadeEntry.GetBoolValue("Enabled", false);
                                            XElement oProjectTranslationProvider = oCascadeEntry.Element("ProjectTranslationProvider");
                                            bool projectEnabled = oCascadeEntry.GetBoolValue("ProjectTranslationProviderEnabled", false);
                                            XElement oTranslationProviderCascadeEntry = 
                                                CreateCascadeEntryItem(oTranslationProvider, enabled, 
                                                oProjectTranslationProvider, projectEnabled, updatable, cascadeMode, penalty);
                                            // CreateCascadeEntryItem returns null when the main
                                            // provider cannot be converted; XContainer.Add ignores
                                            // null, so such an entry is dropped without error.
                                            cascadeItem.Add(oTranslationProviderCascadeEntry);
                                        }
                                    }
                                    // The old cascade is removed even when it had no entries
                                    // element, so every language direction that had a
                                    // TranslationProviderCascade gets exactly one CascadeItem in
                                    // its place.
                                    oCascade.Remove();

                                    // Set-up (for now) for inheritance.
                                    XElement newLangDirElem = new XElement("CascadeItem");
                                    newLangDirElem.Add(new XAttribute("OverrideParent", false));
                                    newLangDirElem.Add(new XAttribute("StopSearchingWhenResultsFound", false));
                                    
                                    // Appended as the last child of the language direction rather
                                    // than at the old cascade's position.
                                    languageDirection.Add(newLangDirElem);
                                }
                            }
                        }

                        // Insert cascadeItem before GeneralProjectInfo.
                        XElement generalProjectInfo = rootElement.Element("GeneralProjectInfo") // Project.
                            ?? rootElement.Element("GeneralProjectTemplateInfo"); // ProjectTemplate.
                        // If neither info element exists, for example in a PackageProject without
                        // GeneralProjectInfo, the collected cascadeItem is not attached to the
                        // document, while the per-direction changes above still stand.
                        if (generalProjectInfo != null)
                        {
                            generalProjectInfo.AddBeforeSelf(cascadeItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the main provider yields no item, so the whole entry is dropped; a
        /// missing or unconvertible project provider only omits its own child element.
        /// </summary>
        private XElement CreateCascadeEntryItem(
            XElement oMainTranslationProvider, bool mainEnabled,
            XElement oProjectTranslationProvider, bool projectEnabled,
            bool updatable, int cascadeMode, int penalty)
        {
            XElement oMainTranslationProviderItem =
                CreateMainTranslationProviderItem(oMainTranslationProvider, mainEnabled);
            if (oMainTranslationProviderItem == null)
            {
                return null;
            }

            XElement cascadeEntryItem = new XElement("CascadeEntryItem");
            cascadeEntryItem.Add(oMainTranslationProviderItem);
            XElement oProjectTranslationProviderItem = 
                CreateProjectTranslationProviderItem(oProjectTranslationProvider, projectEnabled);
            if (oProjectTranslationProviderItem != null)
            {
                cascadeEntryItem.Add(oProjectTranslationProviderItem);
            }
            // Search flags come from the cascadeMode bits: mode 2, for example, gives
            // PerformNormalSearch false and PerformConcordanceSearch true.
            cascadeEntryItem.Add(new XAttribute("PerformUpdate", updatable));
            cascadeEntryItem.Add(new XAttribute("PerformNormalSearch", HasPerformNormalSearch(cascadeMode)));
            cascadeEntryItem.Add(new XAttribute("PerformConcordanceSearch", HasPerformConcordanceSearch(cascadeMode)));
            cascadeEntryItem.Add(new XAttribute("Penalty", penalty));
            return cascadeEntryItem;
        }

        private XElement CreateMainTranslationProviderItem(XElement oTranslationProvider, bool enabled)
        {
            return CreateTranslationProviderItem("MainTranslationProviderItem", oTranslationProvider, enabled);
        }

        private XElement CreateProjectTranslationProviderItem(XElement oTranslationProvider, bool enabled)
        {
            return CreateTranslationProviderItem("ProjectTranslationProviderItem", oTranslationProvider, enabled);
        }

        /// <summary>
        /// Returns null for a null provider, for a provider that is not file-based, and for a
        /// file-based one without a Path. Only the not-file-based case sets
        /// _cannotMigrateTranslationProvider, and a provider with no xsi:type attribute counts as
        /// not file-based.
        /// </summary>
        private XElement CreateTranslationProviderItem(
            string elementName,
            XElement oTranslationProvider, bool enabled)
        {
            if (oTranslationProvider != null)
            {
                XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

                // The type is looked up in the xsi namespace, so an unqualified attribute named
                // type is not seen.
                XAttribute eTypeAttr = oTranslationProvider.Attribute(xsi + "type");
                if (eTypeAttr != null && object.Equals(eTypeAttr.Value, "FileBasedTranslationMemory"))
                {
                    string path = (string) oTranslationProvider.Attribute("Path");
                    if (path != null)
                    {
                        string uri = GetFileBasedTranslationMemoryUri(path);

                        XElement translationProviderItem = new XElement(elementName);
                        translationProviderItem.Add(new XAttribute("Uri", uri));
                        translationProviderItem.Add(new XAttribute("Enabled", enabled));
                        return translationProviderItem;
                    }
                }
                else
                {
                    _cannotMigrateTranslationProvider = true;
                }
            }

            return null;
        }

        /// <summary>
        /// Normalises to forward slashes before choosing a branch. A drive or relative path such as
        /// C:\TMs\a.sdltm becomes prefix + "/C:/TMs/a.sdltm". A UNC path \\server\share\a.sdltm
        /// becomes //server/share/a.sdltm and then drops its two leading slashes, giving prefix +
        /// "server/share/a.sdltm".
        /// </summary>
        private string GetFileBasedTranslationMemoryUri(string fileBasedTranslationMemoryPath)
        {
            // Replace any backslashes with forward slashes.
            fileBasedTranslationMemoryPath = fileBasedTranslationMemoryPath.Replace('\\', '/');

            // The rooted non-UNC branch and the relative branch build the same string, so only the
            // "//" test changes the result.
            if (System.IO.Path.IsPathRooted(fileBasedTranslationMemoryPath))
            {
                if (!fileBasedTranslationMemoryPath.StartsWith("//"))
                {
                    return TranslationProviderItemConverter.GetFileBasedTranslationMemoryPrefix()
                           + "/" + fileBasedTranslationMemoryPath;
                }
                else // UNC path.
                {
                    return TranslationProviderItemConverter.GetFileBasedTranslationMemoryPrefix() 
                        + fileBasedTranslationMemoryPath.Substring(2);
                }
            }
            else // Relative path
            {
                return TranslationProviderItemConverter.GetFileBasedTranslationMemoryPrefix()
                           + "/" + fileBasedTranslationMemoryPath;
            }
        }

        private bool HasPerformNormalSearch(int cascadeMode)
        {
            // Masks bit 1: cascadeMode 1 or 3 gives true, while 0 or 2 gives false.
            return (cascadeMode & (int)CascadeSearchInclusionMode.IncludeInNormalSearches) > 0;
        }

        private bool HasPerformConcordanceSearch(int cascadeMode)
        {
            return (cascadeMode & (int)CascadeSearchInclusionMode.IncludeInConcordanceSearches) > 0;
        }

        public bool CannotMigrateTranslationProvider
        {
            get
            {
                return _cannotMigrateTranslationProvider;
            }
        }
    }
}

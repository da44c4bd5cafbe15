/*
 * Converts translation provider cascades between the XML of a configuration and the API's
 * ProjectCascadeItem. ToObject reads each cascade entry, with its main provider item and its
 * project provider items, and ToXml writes them back the same way. Both send every provider item's
 * address through ConvertUri. On reading, a file-based memory's path is made absolute against the
 * path manager's folder, and on writing it is made relative. With no path manager, addresses pass
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Converts translation provider cascades between the project file and the API. The paths
    /// of file-based translation memories are kept relative to the project's folder in the file.
    /// </summary>
    internal static class CascadeItemConverter
    {
        internal const string FileBasedTranslationMemoryScheme = "sdltm.file";

        /// <summary>
        /// A null project gives a null path manager, so the addresses are kept exactly as stored.
        /// </summary>
        public static ProjectCascadeItem ToObject(Xml.CascadeItem xml, Project project)
        {
            return ToObject(xml, project == null ? null : project.PathManager);
        }

        public static ProjectCascadeItem ToObject(Xml.CascadeItem xml, IRelativePathManager pathManager)
        {
            // A configuration with no cascade reads as an empty cascade with both flags false, so
            // callers never get null.
            if (xml == null)
            {
                return new ProjectCascadeItem(new List<ProjectCascadeEntryItem>(), false, false);
            }
            // The main item and every project item are converted with the same path manager; the
            // search flags and penalty are copied as stored.
            List<ProjectCascadeEntryItem> entries = xml.CascadeEntryItem.Select(e => new ProjectCascadeEntryItem(
                ToObject(e.MainTranslationProviderItem, pathManager),
                e.ProjectTranslationProviderItem.Select(p => ToObject(p, pathManager)),
                e.PerformUpdate, e.PerformNormalSearch, e.PerformConcordanceSearch, e.Penalty)).ToList();
            return new ProjectCascadeItem(entries, xml.OverrideParent, xml.StopSearchingWhenResultsFound);
        }

        /// <summary>
        /// The item must not be null because its flags are read at once; SetCascadeItem stores null
        /// itself instead of calling this.
        /// </summary>
        public static Xml.CascadeItem ToXml(ProjectCascadeItem item, IRelativePathManager pathManager)
        {
            Xml.CascadeItem xml = new Xml.CascadeItem
            {
                OverrideParent = item.OverrideParent,
                StopSearchingWhenResultsFound = item.StopSearchingWhenResultsFound
            };
            foreach (ProjectCascadeEntryItem entry in item.CascadeEntryItems)
            {
                Xml.CascadeEntryItem xmlEntry = new Xml.CascadeEntryItem
                {
                    MainTranslationProviderItem = ToXml(entry.MainTranslationProviderItem, pathManager),
                    PerformUpdate = entry.PerformUpdate,
                    PerformNormalSearch = entry.PerformNormalSearch,
                    PerformConcordanceSearch = entry.PerformConcordanceSearch,
                    Penalty = entry.Penalty
                };
                foreach (ITranslationProviderItem projectItem in entry.ProjectTranslationProviderItems)
                {
                    xmlEntry.ProjectTranslationProviderItem.Add(ToXml(projectItem, pathManager));
                }
                xml.CascadeEntryItem.Add(xmlEntry);
            }
            return xml;
        }

        private static ITranslationProviderItem ToObject(Xml.TranslationProviderItem xml, IRelativePathManager pathManager)
        {
            // An entry without a main provider item keeps a null item instead of failing.
            if (xml == null)
            {
                return null;
            }
            return new TranslationProviderItem(ConvertUri(xml.Uri, pathManager, true), xml.State, xml.Enabled);
        }

        private static Xml.TranslationProviderItem ToXml(ITranslationProviderItem item, IRelativePathManager pathManager)
        {
            if (item == null)
            {
                return null;
            }
            return new Xml.TranslationProviderItem
            {
                Uri = ConvertUri(item.Uri == null ? null : item.Uri.OriginalString, pathManager, false).OriginalString,
                State = item.State,
                Enabled = item.Enabled
            };
        }

        /// <summary>
        /// The address of a file-based translation memory with its path made absolute or relative;
        /// other addresses unchanged. After "sdltm.file://" comes an absolute path with the "/" it
        /// starts with in a file address ("/tmp/a.sdltm", "/C:/a.sdltm"), or a relative one.
        /// </summary>
        private static Uri ConvertUri(string uri, IRelativePathManager pathManager, bool toAbsolute)
        {
            string prefix = FileBasedTranslationMemoryScheme + "://";
            // The scheme is matched without regard to case; other addresses, or any address when
            // no path manager is given, go straight to the last line.
            if (pathManager != null && uri != null && uri.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                string path = uri.Substring(prefix.Length);
                // A leading "/" marks the absolute file-address form, so the file URI's LocalPath
                // gives the local path ("/C:/a.sdltm" becomes "C:\a.sdltm" on Windows); otherwise
                // the path was only escaped when written, so it is unescaped.
                path = path.StartsWith("/") ? new Uri("file://" + path).LocalPath : Uri.UnescapeDataString(path);
                path = toAbsolute ? pathManager.MakeAbsolutePath(path) : pathManager.MakeRelativePath(path);
                // A rooted result gets the library's absolute address. A relative one is written
                // with forward slashes and escaped, so that the unescape branch above reads it
                // back.
                return Path.IsPathRooted(path) ? FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(path)
                    : new Uri(prefix + Uri.EscapeUriString(path.Replace('\\', '/')), UriKind.RelativeOrAbsolute);
            }
            return new Uri(uri, UriKind.RelativeOrAbsolute);
        }
    }
}

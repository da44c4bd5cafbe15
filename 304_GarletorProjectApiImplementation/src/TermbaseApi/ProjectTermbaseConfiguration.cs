/*
 * Holds a project's termbase setup: an optional server, the ordered termbases, a mapping from each
 * language to a termbase index, and the recognition options. FromXml builds it from the project
 * file and ToXml writes it back. Both pass local termbase settings through ConvertPath, so paths
 * are absolute in memory and relative to the project in the file. GuessLanguageIndexes fills
 * mappings that have no index from the languages the termbases' settings name. Copy creates new
 * termbase, mapping and option objects, but the filters, languages and indexes inside them are
 * shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// The termbases of a project and how they are used. It is read from and written to the
    /// project file's termbase configuration, with local termbase paths kept relative to the
    /// project's folder.
    /// </summary>
    public class ProjectTermbaseConfiguration : IProjectTermbaseConfiguration
    {
        /// <summary>
        /// This is the one factory that Factory hands out. GuessLanguageIndexes also uses it to
        /// create indexes.
        /// </summary>
        private readonly ProjectTermbaseConfigurationFactory _factory = new ProjectTermbaseConfigurationFactory();

        /// <summary>
        /// A new configuration has no server, no termbases and no mappings, and uses the default
        /// recognition options. FromXml returns exactly this when there is no XML.
        /// </summary>
        public ProjectTermbaseConfiguration()
        {
            Termbases = new ProjectTermbases();
            LanguageIndexes = new ProjectTermbaseLanguageIndexes();
            RecognitionOptions = new ProjectTermbaseRecognitionOptions();
        }

        public IProjectTermbaseServer TermbaseServer { get; set; }

        public IProjectTermbases Termbases { get; private set; }

        public IProjectTermbaseLanguageIndexes LanguageIndexes { get; private set; }

        public IProjectTermbaseRecognitionOptions RecognitionOptions { get; private set; }

        public IProjectTermbaseConfigurationFactory Factory
        {
            get { return _factory; }
        }

        /// <summary>
        /// Each configuration creates its own provider, and a copy gets a fresh one from this
        /// initialiser.
        /// </summary>
        public IProjectTermbasesProvider TermbasesProvider { get; } = new ProjectTermbasesProvider();

        /// <summary>
        /// Gives each language without an index the index of the first termbase whose languages
        /// name it, matched by culture name, then by the language's name.
        /// </summary>
        public void GuessLanguageIndexes()
        {
            // Only mappings without an index are filled; mappings that already have one are left
            // alone.
            foreach (IProjectTermbaseLanguageIndex languageIndex in LanguageIndexes.Where(i => i.TermbaseIndex == null))
            {
                string name = GuessIndexName(languageIndex.Language);
                if (name != null)
                {
                    // Setting the index through the property raises that mapping's
                    // TermbaseIndexChanged event.
                    languageIndex.TermbaseIndex = _factory.CreateTermbaseIndex(name);
                }
            }
        }

        private string GuessIndexName(Language language)
        {
            // A language that is null, or that has no ISO code, gets no guess.
            if (language == null || language.IsoAbbreviation == null)
            {
                return null;
            }
            // Termbases are searched in order, source language before target language, and the
            // first match wins. The name is returned as the settings spell it. For example, a
            // candidate "DE-de" matches a language coded "de-DE", and "DE-de" becomes the index
            // name.
            foreach (IProjectTermbase termbase in Termbases)
            {
                // Termbases without settings are skipped rather than parsed.
                if (string.IsNullOrEmpty(termbase.SettingsXml))
                {
                    continue;
                }
                // The settings XML is parsed again for every termbase on every call.
                TermbaseSettings settings = TermbaseSettings.FromXml(termbase.SettingsXml);
                foreach (string candidate in new[] { settings.SourceLanguage, settings.TargetLanguage })
                {
                    if (!string.IsNullOrEmpty(candidate) && Matches(candidate, language))
                    {
                        return candidate;
                    }
                }
            }
            return null;
        }

        private static bool Matches(string indexName, Language language)
        {
            // Both comparisons need a whole-string match ignoring case, so "de" does not match
            // "de-DE".
            return string.Equals(indexName, language.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)
                || string.Equals(indexName, language.DisplayName, StringComparison.OrdinalIgnoreCase);
        }

        public IProjectTermbaseConfiguration Copy()
        {
            ProjectTermbaseConfiguration copy = new ProjectTermbaseConfiguration();
            // The server is copied into a new holder, or stays null.
            copy.TermbaseServer = TermbaseServer == null ? null : TermbaseServer.Copy();
            foreach (IProjectTermbase termbase in Termbases)
            {
                // The copied termbase keeps the same filter object.
                copy.Termbases.Add(new ProjectTermbase(termbase.Name, termbase.SettingsXml, termbase.Filter, termbase.Enabled));
            }
            foreach (IProjectTermbaseLanguageIndex index in LanguageIndexes)
            {
                // Handlers attached to the original mapping's TermbaseIndexChanged event are not
                // carried over to the copy.
                copy.LanguageIndexes.Add(new ProjectTermbaseLanguageIndex(index.Language, index.TermbaseIndex));
            }
            // The cast holds because RecognitionOptions is set only by the constructor and by
            // Copy, and both use this type.
            copy.RecognitionOptions = ((ProjectTermbaseRecognitionOptions)RecognitionOptions).Copy();
            return copy;
        }

        /// <summary>
        /// The configuration the project file's XML describes.
        /// </summary>
        internal static ProjectTermbaseConfiguration FromXml(Xml.TermbaseConfiguration xml, IRelativePathManager pathManager)
        {
            ProjectTermbaseConfiguration configuration = new ProjectTermbaseConfiguration();
            // With no XML, the result is the default empty configuration.
            if (xml == null)
            {
                return configuration;
            }
            // A server is set only when its URI text is non-empty. Malformed text makes the Uri
            // constructor throw.
            if (xml.TermbaseServer != null && !string.IsNullOrEmpty(xml.TermbaseServer.ServerConnectionUri))
            {
                configuration.TermbaseServer = new ProjectTermbaseServer(new Uri(xml.TermbaseServer.ServerConnectionUri));
            }
            foreach (Xml.Termbase termbase in xml.Termbases)
            {
                IProjectTermbaseFilter filter = termbase.Filter == null ? null : new ProjectTermbaseFilter(termbase.Filter.Id, termbase.Filter.Name);
                // Local termbase paths are made absolute here. ToXml makes them relative again.
                configuration.Termbases.Add(new ProjectTermbase(termbase.Name, ConvertPath(termbase.SettingsXml, pathManager, true), filter, termbase.Enabled));
            }
            foreach (Xml.TermbaseLanguageIndexMapping mapping in xml.LanguageIndexMappings)
            {
                // An empty index name becomes null, which leaves the mapping for
                // GuessLanguageIndexes to fill.
                configuration.LanguageIndexes.Add(new ProjectTermbaseLanguageIndex(new Language(mapping.Language),
                    string.IsNullOrEmpty(mapping.Index) ? null : new ProjectTermbaseIndex(mapping.Index)));
            }
            if (xml.RecognitionOptions != null)
            {
                IProjectTermbaseRecognitionOptions options = configuration.RecognitionOptions;
                // The match value and search depth are always read. Search order and the
                // no-translation flag are read only when marked as specified; otherwise the
                // defaults stay (Parallel, false). The other option flags are neither read nor
                // written here.
                options.MinimumMatchValue = xml.RecognitionOptions.MinimumMatchValue;
                options.SearchDepth = xml.RecognitionOptions.SearchDepth;
                if (xml.RecognitionOptions.SearchOrderSpecified)
                {
                    // The order is converted by its number, not its name, so both enums must keep
                    // the same numbers.
                    options.SearchOrder = (TermbaseSearchOrder)(int)xml.RecognitionOptions.SearchOrder;
                }
                if (xml.RecognitionOptions.ShowWithNoAvailableTranslationSpecified)
                {
                    options.ShowWithNoAvailableTranslation = xml.RecognitionOptions.ShowWithNoAvailableTranslation;
                }
            }
            return configuration;
        }

        /// <summary>
        /// The project file's XML for the configuration.
        /// </summary>
        internal static Xml.TermbaseConfiguration ToXml(IProjectTermbaseConfiguration configuration, IRelativePathManager pathManager)
        {
            Xml.TermbaseConfiguration xml = new Xml.TermbaseConfiguration();
            if (configuration.TermbaseServer != null)
            {
                // The URI is stored as the text Uri.ToString() gives.
                xml.TermbaseServer = new Xml.TermbaseServer { ServerConnectionUri = configuration.TermbaseServer.ServerConnectionUri.ToString() };
            }
            foreach (IProjectTermbase termbase in configuration.Termbases)
            {
                xml.Termbases.Add(new Xml.Termbase
                {
                    Name = termbase.Name,
                    SettingsXml = ConvertPath(termbase.SettingsXml, pathManager, false),
                    Enabled = termbase.Enabled,
                    Filter = termbase.Filter == null ? null : new Xml.TermbaseFilter { Id = termbase.Filter.Id, Name = termbase.Filter.Name }
                });
            }
            foreach (IProjectTermbaseLanguageIndex index in configuration.LanguageIndexes)
            {
                // Each mapping is written with its language's ISO code, so every mapping needs a
                // non-null Language here.
                xml.LanguageIndexMappings.Add(new Xml.TermbaseLanguageIndexMapping
                {
                    Language = index.Language.IsoAbbreviation,
                    Index = index.TermbaseIndex == null ? null : index.TermbaseIndex.Name
                });
            }
            IProjectTermbaseRecognitionOptions options = configuration.RecognitionOptions;
            // The options element is always written, with both specified flags set, so a later
            // FromXml reads all four values back.
            xml.RecognitionOptions = new Xml.TermbaseRecognitionOptions
            {
                MinimumMatchValue = options.MinimumMatchValue,
                SearchDepth = options.SearchDepth,
                SearchOrder = (Xml.TermbaseSearchOrder)(int)options.SearchOrder,
                SearchOrderSpecified = true,
                ShowWithNoAvailableTranslation = options.ShowWithNoAvailableTranslation,
                ShowWithNoAvailableTranslationSpecified = true
            };
            return xml;
        }

        /// <summary>
        /// A local termbase's path in its settings XML, made absolute when read and relative to
        /// the project's folder when written.
        /// </summary>
        private static string ConvertPath(string settingsXml, IRelativePathManager pathManager, bool toAbsolute)
        {
            // Empty settings, or the lack of a path manager, return the XML unchanged.
            if (string.IsNullOrEmpty(settingsXml) || pathManager == null)
            {
                return settingsXml;
            }
            TermbaseSettings settings = TermbaseSettings.FromXml(settingsXml);
            // Server termbases and local termbases without a path keep their XML unchanged.
            if (!settings.Local || string.IsNullOrEmpty(settings.Path))
            {
                return settingsXml;
            }
            // The settings are serialised again after the path is changed, so the returned XML
            // text can differ from the input in more than the path.
            settings.Path = toAbsolute ? pathManager.MakeAbsolutePath(settings.Path) : pathManager.MakeRelativePath(settings.Path);
            return settings.ToXml();
        }
    }
}

/*
 * Abstract base that keeps one Xml.ProjectConfiguration, which a subclass assigns through the
 * virtual XmlConfiguration before any other member is used. Most members read and write that XML
 * directly. Settings bundles are the exception: they are wrapped on first read in a
 * SettingsBundlesList, and that wrapper is cached until the XML is replaced, discarded or reset.
 * Cascade and termbase settings are converted with the path manager the caller passes in, so their
 * stored paths stay relative. Each user operation builds a fresh UserProvider over the XML's user
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Implementation.TermbaseApi;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Keeps the configuration that projects and project templates share in their XML: language
    /// directions, settings bundles, cascade, termbases, analysis bands, users and the initial task
    /// template.
    /// </summary>
    public abstract class ConfigurationRepository : IProjectConfigurationRepository
    {
        /// <summary>
        /// Stays null until a subclass assigns the configuration; every member reads through it.
        /// </summary>
        private Xml.ProjectConfiguration _xml;
        /// <summary>
        /// Cached wrapper over the XML settings bundles; null means the next read builds it again.
        /// </summary>
        private SettingsBundlesList _settingsBundles;

        protected ConfigurationRepository(IProjectPathUtil pathUtil)
        {
            PathUtil = pathUtil;
        }

        public IProjectPathUtil PathUtil { get; private set; }

        protected virtual Xml.ProjectConfiguration XmlConfiguration
        {
            get { return _xml; }
            set
            {
                // The value must not be null, because its bundle guid is read next.
                _xml = value;
                // Drops the wrapper so the next read does not see the previous configuration's
                // bundles.
                _settingsBundles = null;
                // A configuration without a bundle guid gets a new one, so SettingsBundleGuid is
                // never empty after assignment.
                if (_xml.SettingsBundleGuid == Guid.Empty)
                {
                    _xml.SettingsBundleGuid = Guid.NewGuid();
                }
            }
        }

        /// <summary>
        /// The XML of the configuration, for another repository to copy from.
        /// </summary>
        internal Xml.ProjectConfiguration XmlConfigurationForCopy
        {
            // Goes through the virtual property, so a subclass's override applies to copies too.
            get { return XmlConfiguration; }
        }

        public string LanguageResourceFilePath
        {
            get { return XmlConfiguration.LanguageResourceFilePath; }
            set { XmlConfiguration.LanguageResourceFilePath = value; }
        }

        public Guid SettingsBundleGuid
        {
            get { return XmlConfiguration.SettingsBundleGuid; }
            set { XmlConfiguration.SettingsBundleGuid = value; }
        }

        public ISettingsBundlesList SettingsBundles
        {
            get
            {
                if (_settingsBundles == null)
                {
                    _settingsBundles = new SettingsBundlesList(XmlConfiguration.SettingsBundles);
                }
                return _settingsBundles;
            }
            // Only a SettingsBundlesList can be assigned, otherwise the cast throws. Only the
            // cache is replaced; the XML's bundle list is left as it is.
            set { _settingsBundles = (SettingsBundlesList)value; }
        }

        internal IEnumerable<Xml.LanguageDirection> XmlLanguageDirections
        {
            get { return XmlConfiguration.LanguageDirections; }
        }

        public List<ILanguageDirection> GetLanguageDirections(IProjectConfiguration projectConfig)
        {
            // Each call wraps the same XML entries in new LanguageDirection objects; projectConfig
            // must be a ProjectConfiguration or the cast throws.
            return XmlConfiguration.LanguageDirections.Select(x => (ILanguageDirection)new LanguageDirection((ProjectConfiguration)projectConfig, x)).ToList();
        }

        public Guid GetLanguageDirectionSettingsBundleGuid(ILanguageDirection languageDirection)
        {
            return languageDirection.SettingsBundleGuid;
        }

        public void RemoveLanguageDirection(ILanguageDirection languageDirection)
        {
            // Every entry with the guid is removed, along with the direction's own settings
            // bundle, so no bundle is left without its direction.
            XmlConfiguration.LanguageDirections.RemoveAll(x => x.Guid == languageDirection.Guid);
            SettingsBundles.RemoveSettingsBundle(languageDirection.SettingsBundleGuid);
        }

        public ILanguageDirection AddLanguageDirection(IProjectConfiguration projectConfig, Language sourceLanguage, Language targetLanguage)
        {
            // The source language may be null and is then stored with no code; the target must not
            // be null. Each direction starts with its own new bundle guid and empty statistics.
            Xml.LanguageDirection xml = new Xml.LanguageDirection
            {
                Guid = Guid.NewGuid(),
                SettingsBundleGuid = Guid.NewGuid(),
                SourceLanguageCode = sourceLanguage == null ? null : sourceLanguage.IsoAbbreviation,
                TargetLanguageCode = targetLanguage.IsoAbbreviation,
                AnalysisStatistics = new Xml.AnalysisStatistics(),
                ConfirmationStatistics = new Xml.ConfirmationStatistics()
            };
            XmlConfiguration.LanguageDirections.Add(xml);
            return new LanguageDirection((ProjectConfiguration)projectConfig, xml);
        }

        public IComplexTaskTemplate GetInitialComplexTaskTemplate(IWorkflow workflow)
        {
            if (XmlConfiguration.InitialTaskTemplate == null)
            {
                return null;
            }
            // The workflow's template of the same id is preferred; when it is missing or not
            // complex, the stored XML is wrapped instead.
            return workflow.GetTaskTemplateById(XmlConfiguration.InitialTaskTemplate.Id) as IComplexTaskTemplate
                ?? new ComplexTaskTemplate((Workflow)workflow, XmlConfiguration.InitialTaskTemplate);
        }

        public void SetInitialComplexTaskTemplate(IComplexTaskTemplate complexTaskTemplate)
        {
            // Any implementation other than ComplexTaskTemplate, like null, clears the initial
            // template.
            ComplexTaskTemplate template = complexTaskTemplate as ComplexTaskTemplate;
            XmlConfiguration.InitialTaskTemplate = template == null ? null : template.XmlComplexTaskTemplate;
        }

        public IProjectTermbaseConfiguration GetTermbaseConfiguration(IRelativePathManager pathManager)
        {
            return ProjectTermbaseConfiguration.FromXml(XmlConfiguration.TermbaseConfiguration, pathManager);
        }

        public void SetTermbaseConfiguration(IProjectTermbaseConfiguration termbaseConfiguration, IRelativePathManager pathManager)
        {
            // Null clears the termbase configuration.
            XmlConfiguration.TermbaseConfiguration = termbaseConfiguration == null ? null : ProjectTermbaseConfiguration.ToXml(termbaseConfiguration, pathManager);
        }

        /// <summary>
        /// The fuzzy bands of the analysis; the usual four when none are set.
        /// </summary>
        public IAnalysisBand[] GetAnalysisBands()
        {
            if (XmlConfiguration.AnalysisBands.Count == 0)
            {
                return AnalysisBand.FromMinimumValues(new[] { 50, 75, 85, 95 });
            }
            // The stored bands are kept distinct and ascending by SetAnalysisBands.
            return AnalysisBand.FromMinimumValues(XmlConfiguration.AnalysisBands.Select(b => b.MinimumMatchValue));
        }

        public void SetAnalysisBands(int[] minimumMatchValues)
        {
            // All values are checked before Clear, so a bad value leaves the existing bands as
            // they were.
            if (minimumMatchValues.Any(v => v < 0 || v > 99))
            {
                throw new ArgumentOutOfRangeException("minimumMatchValues", "An analysis band begins between 0 and 99.");
            }
            // Example: {95, 50, 95, 75} is stored as 50, 75, 95. An empty array clears the bands,
            // and reads then give the default four.
            XmlConfiguration.AnalysisBands.Clear();
            foreach (int value in minimumMatchValues.Distinct().OrderBy(v => v))
            {
                XmlConfiguration.AnalysisBands.Add(new Xml.AnalysisBand { MinimumMatchValue = value });
            }
        }

        /// <summary>
        /// Checks that the language resources file the configuration names exists, asking the
        /// server events where it went when it does not.
        /// </summary>
        public void ValidateLanguageResources(IServerEvents serverEvents)
        {
            // Nothing is checked when no path is set.
            if (string.IsNullOrEmpty(XmlConfiguration.LanguageResourceFilePath) || File.Exists(XmlConfiguration.LanguageResourceFilePath))
            {
                return;
            }
            string newPath = serverEvents == null ? null : serverEvents.GetLanguagesResourcesLocation(XmlConfiguration.LanguageResourceFilePath);
            // With no server events, or no answer, the path is cleared instead of keeping a file
            // that is missing.
            XmlConfiguration.LanguageResourceFilePath = string.IsNullOrEmpty(newPath) ? null : newPath;
        }

        public IManualTaskTemplate CreateManualTaskTemplate(string id)
        {
            // An existing template with the id is reused, so repeated calls never add duplicates;
            // a new one is named by its id.
            Xml.ManualTaskTemplate xml = XmlConfiguration.ManualTaskTemplates.FirstOrDefault(t => t.Id == id);
            if (xml == null)
            {
                xml = new Xml.ManualTaskTemplate { Guid = Guid.NewGuid(), Id = id, Name = id, IsLocallyExecutable = true };
                XmlConfiguration.ManualTaskTemplates.Add(xml);
            }
            return new ManualTaskTemplate(new Workflow(null), xml);
        }

        /// <summary>
        /// The imported manual task template the configuration itself keeps with this id (a cloud project keeps its
        /// cloud task types so), or null.
        /// </summary>
        internal IManualTaskTemplate GetImportedManualTaskTemplate(string id)
        {
            // Only templates marked as imported match, so a template created by
            // CreateManualTaskTemplate with the same id is not returned.
            Xml.ManualTaskTemplate xml = XmlConfiguration.ManualTaskTemplates.FirstOrDefault(t => t.Id == id && t.IsImported);
            return xml == null ? null : new ManualTaskTemplate(new Workflow(null), xml);
        }

        public void AddUsers(IUser[] users)
        {
            foreach (IUser user in users)
            {
                AddUser(user);
            }
        }

        public void AddUser(IUser user)
        {
            // A new provider over the configuration's user list creates the user or updates the
            // one it finds.
            new UserProvider(XmlConfiguration.Users).CreateOrUpdateUser(user);
        }

        /// <summary>
        /// Takes over the users of a synchronized project: known ones are updated, others added.
        /// </summary>
        internal void AddOrUpdateUsers(List<Xml.User> xmlUsers)
        {
            // A null list is ignored.
            if (xmlUsers == null)
            {
                return;
            }
            foreach (Xml.User xmlUser in xmlUsers)
            {
                // Each XML user is wrapped and goes through AddUser, so updates and additions
                // follow the same rules.
                AddUser(new User(xmlUser));
            }
        }

        public IUser GetUserById(string userId)
        {
            return new UserProvider(XmlConfiguration.Users).GetUserById(userId);
        }

        internal IUser[] Users
        {
            get { return new UserProvider(XmlConfiguration.Users).Users; }
        }

        public ProjectCascadeItem GetCascadeItem(IRelativePathManager pathManager)
        {
            // A missing cascade reads as empty through the converter.
            return CascadeItemConverter.ToObject(XmlConfiguration.CascadeItem, pathManager);
        }

        public void SetCascadeItem(IRelativePathManager pathManager, ProjectCascadeItem cascadeItem)
        {
            // Null clears the cascade; otherwise its file-based memory paths are stored relative
            // to the path manager's folder.
            XmlConfiguration.CascadeItem = cascadeItem == null ? null : CascadeItemConverter.ToXml(cascadeItem, pathManager);
        }

        /// <summary>
        /// Drops the settings read from the file, so the next read takes them from the file again.
        /// </summary>
        public void DiscardData()
        {
            // Only the cache is dropped; the next SettingsBundles read wraps
            // XmlConfiguration.SettingsBundles again.
            _settingsBundles = null;
        }

        /// <summary>
        /// Empties the configuration's settings.
        /// </summary>
        public void Reset()
        {
            // Both the XML list and the cached wrapper are cleared, so no old wrapper keeps the
            // removed bundles.
            XmlConfiguration.SettingsBundles.Clear();
            _settingsBundles = null;
        }
    }
}

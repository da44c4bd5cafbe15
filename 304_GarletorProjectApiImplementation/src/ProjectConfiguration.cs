/*
 * Reads a configuration's language directions, cascade, termbase setup and settings bundle from a
 * repository on first use and keeps them in lazy fields, so later reads return the same objects
 * and edits to them stay in memory. Setters and the add and remove methods write through to the
 * repository at once and raise change events. WriteBack pushes the held objects into the
 * repository before a save, and DiscardCachedObjects clears the fields so the next read goes back
 * to the repository. Subclasses supply the repository and base folder; the projects provider may
 * be null, and then fallbacks are built instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// What projects and project templates share: language directions, the translation provider
    /// cascade, termbases, file types and settings, all kept through a configuration repository.
    /// </summary>
    public abstract class ProjectConfiguration : IProjectConfiguration, ISettingsBundleProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// May be null; PathManager, FileTypeConfiguration, WorkflowImpl and
        /// VerifyExternalResources each fall back when it is, and ProjectsProvider then returns
        /// null.
        /// </summary>
        private readonly ProjectsProvider _projectsProvider;
        /// <summary>
        /// These are null until first read and again after DiscardCachedObjects; each getter fills
        /// its own field from the repository.
        /// </summary>
        private List<LanguageDirection> _lazyLanguageDirections;
        private ProjectCascadeItem _lazyCascadeItem;
        private IProjectTermbaseConfiguration _lazyTermbaseConfiguration;
        private FileTypeConfiguration _lazyFileTypeConfiguration;
        private ISettingsBundle _lazySettings;
        /// <summary>
        /// Kept across DiscardCachedObjects, unlike the lazy fields above.
        /// </summary>
        private readonly TranslationProviderCache _translationProviderCache = new TranslationProviderCache();

        protected ProjectConfiguration(ProjectsProvider projectsProvider)
        {
            _projectsProvider = projectsProvider;
        }

        public event EventHandler<LanguageDirectionEventArgs> LanguageDirectionAdded;

        public event EventHandler<LanguageDirectionEventArgs> LanguageDirectionRemoved;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Where the configuration keeps its data.
        /// </summary>
        internal abstract ConfigurationRepository Repository { get; }

        /// <summary>
        /// The folder that paths of the configuration are relative to.
        /// </summary>
        internal abstract string BaseFolder { get; }

        /// <summary>
        /// The source language of language directions that name none.
        /// </summary>
        internal virtual Language ConfigurationSourceLanguage
        {
            get { return null; }
        }

        internal IRelativePathManager PathManager
        {
            // Built anew on each read from the current BaseFolder; without a projects provider a
            // fresh ProjectPathUtil is used.
            get { return new RelativePathManager(BaseFolder, _projectsProvider == null ? new ProjectPathUtil() : _projectsProvider.PathUtil); }
        }

        internal ProjectsProvider ProjectsProviderImpl
        {
            get { return _projectsProvider; }
        }

        public IProjectsProvider ProjectsProvider
        {
            get { return _projectsProvider; }
        }

        public ILanguageDirection[] LanguageDirections
        {
            // Returns a new array on each call, so changing it does not change the configuration;
            // AddLanguageDirection and RemoveLanguageDirection are the way to edit the list.
            get { return LanguageDirectionList.Cast<ILanguageDirection>().ToArray(); }
        }

        internal List<LanguageDirection> LanguageDirectionList
        {
            get
            {
                // Loaded on first access; AddLanguageDirection and RemoveLanguageDirection edit
                // this list after the repository, keeping both in step.
                if (_lazyLanguageDirections == null)
                {
                    _lazyLanguageDirections = Repository.GetLanguageDirections(this).Cast<LanguageDirection>().ToList();
                }
                return _lazyLanguageDirections;
            }
        }

        public ProjectCascadeItem CascadeItem
        {
            get
            {
                if (_lazyCascadeItem == null)
                {
                    _lazyCascadeItem = Repository.GetCascadeItem(PathManager);
                    // Subscribed once, when the item is loaded, so each change of the cascade is
                    // written straight back to the repository.
                    _lazyCascadeItem.CascadeItemChanged += (sender, e) => Repository.SetCascadeItem(PathManager, _lazyCascadeItem);
                }
                return _lazyCascadeItem;
            }
        }

        public IProjectTermbaseConfiguration TermbaseConfiguration
        {
            get
            {
                if (_lazyTermbaseConfiguration == null)
                {
                    _lazyTermbaseConfiguration = Repository.GetTermbaseConfiguration(PathManager);
                }
                return _lazyTermbaseConfiguration;
            }
            set
            {
                // Cached before writing, so the getter returns the given object; listeners are
                // told only after the repository has it.
                _lazyTermbaseConfiguration = value;
                Repository.SetTermbaseConfiguration(value, PathManager);
                OnPropertyChanged("TermbaseConfiguration");
            }
        }

        public IFileTypeConfiguration FileTypeConfiguration
        {
            get
            {
                if (_lazyFileTypeConfiguration == null)
                {
                    // Not read from the repository: it starts empty and is saved into Settings
                    // only by WriteBack, and only when it holds some configuration.
                    _lazyFileTypeConfiguration = new FileTypeConfiguration(_projectsProvider == null ? null : _projectsProvider.FileTypeManager);
                }
                return _lazyFileTypeConfiguration;
            }
        }

        public ITranslationProviderCache TranslationProviderCache
        {
            get { return _translationProviderCache; }
        }

        public IComplexTaskTemplate StartTaskTemplate
        {
            // Not cached: each read asks the repository again.
            get { return Repository.GetInitialComplexTaskTemplate(WorkflowImpl); }
            set { Repository.SetInitialComplexTaskTemplate(value); }
        }

        /// <summary>
        /// The workflow whose task templates the configuration uses.
        /// </summary>
        internal Workflow WorkflowImpl
        {
            // Without a projects provider a new workflow is built on each read.
            get { return _projectsProvider == null ? new Workflow(null) : _projectsProvider.WorkflowImpl; }
        }

        /// <summary>
        /// The configuration's own settings.
        /// </summary>
        public ISettingsBundle Settings
        {
            get
            {
                if (_lazySettings == null)
                {
                    // Asked for with a null parent bundle.
                    _lazySettings = Repository.SettingsBundles.GetSettingsBundle(Repository.SettingsBundleGuid, null);
                }
                return _lazySettings;
            }
            set
            {
                // The given bundle's values are imported rather than the object kept, and the
                // cached bundle is dropped so the next read returns the repository's copy with
                // them.
                Repository.SettingsBundles.ImportSettingsBundle(Repository.SettingsBundleGuid, value);
                _lazySettings = null;
                OnPropertyChanged("Settings");
            }
        }

        public ISettingsBundle GetSettingsBundle(Guid guid, ISettingsBundle parent)
        {
            return Repository.SettingsBundles.GetSettingsBundle(guid, parent);
        }

        public IAnalysisBand[] AnalysisBands
        {
            // Read from the repository on every call, so changes made by SetAnalysisBands show at
            // once.
            get { return Repository.GetAnalysisBands(); }
        }

        public void SetAnalysisBands(int[] minimumMatchValues)
        {
            Repository.SetAnalysisBands(minimumMatchValues);
            OnPropertyChanged("AnalysisBands");
        }

        public void VerifyExternalResources()
        {
            // Without a projects provider, null server events are passed on.
            VerifyExternalResources(_projectsProvider == null ? null : _projectsProvider.ServerEvents);
        }

        /// <summary>
        /// Checks the language resources file and the file-based translation memories of every
        /// cascade, asking the server events where missing ones went.
        /// </summary>
        public void VerifyExternalResources(IServerEvents serverEvents)
        {
            Repository.ValidateLanguageResources(serverEvents);
            foreach (LanguageDirection languageDirection in LanguageDirectionList)
            {
                languageDirection.ValidateLocalTranslationMemoryPaths(serverEvents);
            }
        }

        public ILanguageDirection AddLanguageDirection(Language sourceLanguage, Language targetLanguage)
        {
            // Only the target is required: a null source matches any direction with that target
            // through GetLanguageDirection, and a match is returned instead of adding a duplicate,
            // without raising LanguageDirectionAdded.
            Util.CheckArgumentNotNull("targetLanguage", targetLanguage);
            ILanguageDirection existing = GetLanguageDirection(sourceLanguage, targetLanguage);
            if (existing != null)
            {
                return existing;
            }
            // The repository adds first, then the loaded list, and only then the event, so
            // handlers already see the new direction in LanguageDirections.
            LanguageDirection languageDirection = (LanguageDirection)Repository.AddLanguageDirection(this, sourceLanguage, targetLanguage);
            LanguageDirectionList.Add(languageDirection);
            OnLanguageDirectionAdded(languageDirection);
            return languageDirection;
        }

        public void RemoveLanguageDirection(ILanguageDirection languageDirection)
        {
            Repository.RemoveLanguageDirection(languageDirection);
            // Removed from the list by Guid, so a different instance with the same Guid is removed
            // too; the event gets the object passed in.
            LanguageDirectionList.RemoveAll(ld => ld.Guid == languageDirection.Guid);
            OnLanguageDirectionRemoved(languageDirection);
        }

        public ILanguageDirection GetLanguageDirection(Language sourceLanguage, Language targetLanguage)
        {
            // A null source on either side matches any source. Example: a stored direction with
            // source null and target fr matches a query for en to fr, and a query with source null
            // matches en to fr or de to fr; the first match in list order wins.
            return LanguageDirectionList.FirstOrDefault(ld =>
                (sourceLanguage == null || ld.SourceLanguage == null || Language.Equals(ld.SourceLanguage, sourceLanguage))
                && Language.Equals(ld.TargetLanguage, targetLanguage));
        }

        public ILanguageDirection GetLanguageDirection(Language targetLanguage)
        {
            // Ignores the source, so with several directions to the same target the first in list
            // order is returned.
            return LanguageDirectionList.FirstOrDefault(ld => Language.Equals(ld.TargetLanguage, targetLanguage));
        }

        /// <summary>
        /// Writes what is held in objects back into the repository's XML before it is saved.
        /// </summary>
        internal virtual void WriteBack()
        {
            // Only objects that were read are written; one never read is left as the repository
            // has it.
            if (_lazyCascadeItem != null)
            {
                Repository.SetCascadeItem(PathManager, _lazyCascadeItem);
            }
            if (_lazyTermbaseConfiguration != null)
            {
                Repository.SetTermbaseConfiguration(_lazyTermbaseConfiguration, PathManager);
            }
            // The file type setup is saved into Settings, which loads that bundle if needed,
            // before the bundles are saved below.
            if (_lazyFileTypeConfiguration != null && _lazyFileTypeConfiguration.FileTypeManagerConfiguration.Count > 0)
            {
                _lazyFileTypeConfiguration.Save(Settings);
            }
            foreach (LanguageDirection languageDirection in LanguageDirectionList)
            {
                languageDirection.WriteBack();
            }
            // Last, so the file type settings stored above are included in what is saved.
            Repository.SettingsBundles.Save();
        }

        /// <summary>
        /// Drops what was read from the repository, so it is read again.
        /// </summary>
        internal void DiscardCachedObjects()
        {
            // The translation provider cache and event subscribers are not cleared here.
            _lazyLanguageDirections = null;
            _lazyCascadeItem = null;
            _lazyTermbaseConfiguration = null;
            _lazyFileTypeConfiguration = null;
            _lazySettings = null;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copied into a local so a handler removed between the null check and the call cannot
            // cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void OnLanguageDirectionAdded(ILanguageDirection languageDirection)
        {
            EventHandler<LanguageDirectionEventArgs> handler = LanguageDirectionAdded;
            if (handler != null)
            {
                handler(this, new LanguageDirectionEventArgs(languageDirection));
            }
        }

        private void OnLanguageDirectionRemoved(ILanguageDirection languageDirection)
        {
            EventHandler<LanguageDirectionEventArgs> handler = LanguageDirectionRemoved;
            if (handler != null)
            {
                handler(this, new LanguageDirectionEventArgs(languageDirection));
            }
        }
    }
}

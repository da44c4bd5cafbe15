/*
 * Shows the translation memory settings for a whole project, for one language pair or for a single
 * translatable file, and passes save and cancel to the providers list. GetControl builds a
 * providers object for the current context and takes a view model from a static cache. In that
 * cache, pages whose project configuration and language direction compare equal share one view
 * model. OnActivate then fills in the providers object: which language direction applies, whether
 * the languages may change, and whether a published project allows only file-based TM changes.
 * Dispose drops this page's cache entry and disposes the view model only when no other page still
 * holds it.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings
{
    class TranslationMemorySettingsPage : AbstractProjectConfigurationSettingsPage, ITranslatableFileAware
    {
        private IProjectProvidersObject _projectsProvidersObject;
        private readonly ITranslationMemoryManagementService _tmManagementService;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IEnumerable<IMultiTmLanguageDirectionFactory> _multiTmLanguageDirectionFactories;
        private readonly IServerConnectionService _serverConnectionService;

        protected internal TranslationMemorySettingsView View { get; private set; }
        protected internal TranslationMemorySettingsViewModel ViewModel { get; internal set; }
        public ITranslatableFile TranslatableFile { get; set; }

        /// <summary>
        /// Shared by all pages. Each entry pairs one page with the view model it uses, so a view
        /// model used by two pages appears in two entries and the list works as a reference count.
        /// The list is created on first access.
        /// </summary>
        private static readonly Lazy<List<(TranslationMemorySettingsPage page,
                 TranslationMemorySettingsViewModel vm)>> ViewModelCache =
                 new Lazy<List<(TranslationMemorySettingsPage, TranslationMemorySettingsViewModel)>>();

        private readonly IEditorService _editorService;

        /// <summary>
        /// Because view models are shared, the view model is disposed only when this page was the
        /// last entry holding it.
        /// </summary>
        public override void Dispose()
        {
            View = null;
            if (ViewModel != null && RemoveViewModelFromCache(this, ViewModel))
            {
                ViewModel.Dispose();
            }
        }

        public TranslationMemorySettingsPage(IEditorService editorService,
            ITranslationMemoryManagementService tmManagementService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
            ITranslationProviderService translationProviderService, 
            IMessageService messageService,
            IStudioWindow studioWindow,
            ILoggerFactory loggerFactory,
            IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories,
            IServerConnectionService serverConnectionService)
        {
            _editorService = editorService;
            _tmManagementService = tmManagementService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
            _translationProviderService = translationProviderService;
            _messageService = messageService;
            _studioWindow = studioWindow;
            _loggerFactory = loggerFactory;
            _multiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories;
            _serverConnectionService = serverConnectionService;
        }

        #region IControlTemplateXaml Members

        public override object GetControl()
        {
            if (View == null)
            {
                // Must come before the cache lookup, which matches on this providers object and
                // passes it to a new view model.
                _projectsProvidersObject = GetProjectProvidersObject();
                ViewModel = CreateOrGetViewModelFromCache(this, _translationProviderService, _projectServerCommuteClientFactory);
                View = new TranslationMemorySettingsView
                {
                    DataContext = ViewModel
                };
            }

            return View;
        }

        private TranslationMemorySettingsViewModel CreateOrGetViewModelFromCache(TranslationMemorySettingsPage page,
            ITranslationProviderService translationProviderService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
        {
            // When nothing matches, FirstOrDefault yields a default tuple whose vm is null, and
            // the null check below then builds a new view model.
            var viewModel = ViewModelCache
                .Value
                .FirstOrDefault(entry => entry.page.ProjectConfiguration == page._projectsProvidersObject.ProjectConfiguration && 
                                         entry.page.LanguageDirection == page._projectsProvidersObject.LanguageDirection)
                .vm;

            if (viewModel == null)
            {
                viewModel = new TranslationMemorySettingsViewModel(page._projectsProvidersObject, _messageService,
                    translationProviderService, projectServerCommuteClientFactory,
                    _studioWindow, _loggerFactory, _multiTmLanguageDirectionFactories);
            }

            // Added even when the view model is reused, so each page has its own entry. For
            // example, two pages for the same pair give two entries that point to one view model.
            ViewModelCache.Value.Add((page, viewModel));
            return viewModel;
        }

        private static bool RemoveViewModelFromCache(TranslationMemorySettingsPage page,
            TranslationMemorySettingsViewModel viewModel)
        {
            // Returns true only once no entry holds the view model. With two pages sharing one,
            // the first Dispose removes one entry and returns false, and the second removes the
            // last entry and returns true.
            ViewModelCache.Value.RemoveAll(entry => entry.page == page && entry.vm == viewModel);
            return ViewModelCache.Value.All(entry => entry.vm != viewModel);
        }

        public override void Save()
        {
            // Save and Cancel reach only the providers list view model.
            ViewModel.ProvidersListViewModel.Save();
        }

        public override void Cancel()
        {
            ViewModel.ProvidersListViewModel.Cancel();
        }

        public override void ResetToDefaults()
        {
            // nothing to do here
        }

        /// <summary>
        /// Starts from the page's current project configuration and language direction; OnActivate
        /// later overwrites several of these values depending on the context.
        /// </summary>
        private IProjectProvidersObject GetProjectProvidersObject()
        {
            return new ProjectProvidersObject
            {
                ProjectConfiguration = ProjectConfiguration,
                LanguageDirection = LanguageDirection,
                EventAggregator = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IEventAggregator>(),
                TranslationProviderService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<ITranslationProviderService>(),
                TranslationMemoryManagementService = _tmManagementService
            };
        }

        /// <summary>
        /// Relies on GetControl having run, because it uses ViewModel and the providers object. The
        /// cases are checked in order: a translatable file, then a specific language direction,
        /// then the whole project configuration. When none of them is set, nothing happens.
        /// </summary>
        public override void OnActivate()
        {
            if (TranslatableFile != null)
            {
                // For a file, the settings apply to the project that file belongs to.
                _projectsProvidersObject.ProjectConfiguration = TranslatableFile.Project;
                ViewModel.UpdateExtensionTranslationProviderNotification();

                var activeEditorDocument = _editorService.Documents.GetDocumentByFilePath(TranslatableFile.LocalFilePath) as ITranslatableDocument;
                // The source language can change only for an in-place project, and then only when
                // no editor document is open for the file or the open document allows the change.
                _projectsProvidersObject.CanChangeSourceLanguage = TranslatableFile.Project.IsInPlace && (activeEditorDocument == null || activeEditorDocument.CanChangeSourceLanguage);
                _projectsProvidersObject.CanChangeTargetLanguage = TranslatableFile.Project.IsInPlace && (activeEditorDocument == null || activeEditorDocument.CanChangeTargetLanguage);

                // if project is in-place, then multi-lang project
                // if multi-lang project is in-place bilingual project and the project file only has a single lang info,
                // we cannot use the lang dir from the project file; otherwise nothing matches.
                if (TranslatableFile.Project.IsInPlace)
                {
                    // An in-place project with more than one language direction keeps the
                    // direction the providers object already holds.
                    if (TranslatableFile.Project.LanguageDirections.Length == 1)
                    {
                        _projectsProvidersObject.LanguageDirection = TranslatableFile.Project.LanguageDirections[0];
                        _projectsProvidersObject.LanguageDirection.SuspendEvents();
                    }
                }
                else
                {
                    // For a project that is not in place, the direction is looked up from the
                    // file's language.
                    _projectsProvidersObject.LanguageDirection = TranslatableFile.Project.GetLanguageDirection(TranslatableFile.Language);
                    _projectsProvidersObject.LanguageDirection.SuspendEvents();
                }
            }
            else
            {
                if (LanguageDirection != null)
                {
                    // specific language pair
                    ViewModel.UpdateExtensionTranslationProviderNotification();
                    ViewModel.IsSpecificLanguagePairControl = true;

                    // Only the first activation sets it; later activations keep the direction
                    // already on the view model.
                    if (ViewModel.LanguageDirection == null)
                    {
                        ViewModel.LanguageDirection = LanguageDirection;
                    }

                    // Start edit mode because updates in TmManager for specific cascade items,
                    // is registered on the DataContext.SaveSettings method.
                    LanguageDirection.CascadeItem.BeginEdit();
                    _projectsProvidersObject.LanguageDirection = LanguageDirection;
                    _projectsProvidersObject.LanguageDirection.SuspendEvents();
                    _projectsProvidersObject.CanChangeSourceLanguage = false;
                    _projectsProvidersObject.CanChangeTargetLanguage = false;
                    // True only for a published project whose permission check fails, which
                    // includes the case where the server cannot be reached.
                    _projectsProvidersObject.OnlyAllowFileBasedTMChanges = LanguageDirection.Configuration is IProject project &&
                                                            project.IsPublished &&
                                                            !CheckPermission(project, _serverConnectionService);
                    // Returning here stops the all-language-pairs branch from also running when
                    // both a direction and a configuration are set.
                    return;
                }
                
                if (ProjectConfiguration != null)
                {
                    // all language pairs
                    ViewModel.UpdateExtensionTranslationProviderNotification();
                    ViewModel.IsSpecificLanguagePairControl = false;
                    ProjectConfiguration.CascadeItem.BeginEdit();
                    // Marks the providers object as covering all language pairs at once.
                    _projectsProvidersObject.MultiLanguage = true;
                    _projectsProvidersObject.ProjectConfiguration = ProjectConfiguration;
                    _projectsProvidersObject.CanChangeSourceLanguage = false;
                    _projectsProvidersObject.CanChangeTargetLanguage = false;
                    _projectsProvidersObject.OnlyAllowFileBasedTMChanges = ProjectConfiguration is IProject project &&
                                                                           project.IsPublished &&
                                                                           !CheckPermission(project, _serverConnectionService);
                }
            }
        }

        private bool CheckPermission(IProject project, IServerConnectionService serverConnectionService)
        {
            // Returns false without asking about permissions when the server is not available at
            // the project's publish address with its user names.
            if (serverConnectionService.IsServerAvailable(project.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri,
                project.PublishProjectOperation.OriginalServerUserName,
                project.PublishProjectOperation.ServerUserName))
            {
                // Asks, through a named project operation with the edit permission as its
                // argument, whether the current user may edit the project; the success of that
                // operation is the result.
                IProjectOperationResult result = project.ExecuteOperation("ServerUserHasPermissionOperation", new object[] { "PROJ.edit" });
                return result.IsSuccesful;
            }

            return false;
        }
        #endregion
    }
}

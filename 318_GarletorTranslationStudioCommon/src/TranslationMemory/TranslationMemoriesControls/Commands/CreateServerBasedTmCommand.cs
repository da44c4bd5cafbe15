/*
 * Creates a server-based translation memory through the project's translation memory management
 * service, but only when licensing allows it, then adds the new memory to the project as a
 * provider. The server and organization come from the project's publish settings when a server is
 * set there. The language pair comes from the first filtered direction, from every configured
 * direction, or from the single source and target pair. A successful result is wrapped in a
 * provider item and cascade entry and published as an AddProvidersEvent for the LanguageDirection
 * set on the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;


namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Commands
{
    internal class CreateServerBasedTmCommand:ILanguageDirectionAware, ICommand
    {
        public event EventHandler CanExecuteChanged;
        private readonly IProjectProvidersObject _projectsProvidersObject;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        public CreateServerBasedTmCommand(IProjectProvidersObject projectsProvidersObject, IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
        {
            _projectsProvidersObject = projectsProvidersObject;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
        }

        #region ILanguageDirectionAware Implementation
        /// <summary>
        /// Set from outside through ILanguageDirectionAware; it is only forwarded in the
        /// AddProvidersEvent and plays no part in choosing the languages of the new memory.
        /// </summary>
        public ILanguageDirection LanguageDirection { get; set; }
        #endregion
        #region ICommand Implementation
        /// <summary>
        /// Always enabled; the licence check happens inside Execute instead.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }
        
        public void Execute(object parameter)
        { 
            CreateServerBasedTmOption();
        }
        #endregion

        #region Private methods

        private void CreateServerBasedTmOption()
        {
            // Without the server TM licence, Execute returns silently and no event is published.
            if (!LicenseUtils.AllowServerBasedTranslationMemories)
            {
                return;
            }
            ITranslationMemoryManagementObject result;
            // When no publish server is configured, the service receives a null server URI and an
            // empty organization path.
            Uri serverUri = null;
            var organizationUri = "";
            var publishProjectOperationSettingsGroup = _projectsProvidersObject.ProjectConfiguration.Settings.GetSettingsGroup<PublishProjectOperationSettings>();

            if (!string.IsNullOrEmpty(publishProjectOperationSettingsGroup.ServerUri))
            {
                // Constructing the Uri throws if the stored server string is not a valid absolute
                // URI.
                serverUri = _projectServerCommuteClientFactory.GetUnqualifiedServerUri(new Uri(publishProjectOperationSettingsGroup.ServerUri));
                organizationUri = publishProjectOperationSettingsGroup.OrganizationPath;
            }

            if (_projectsProvidersObject.MultiLanguage)
            {
                // In a multilingual project with a document open and a non-empty filter, only the
                // first filtered direction is used. For example, with filters en-de and en-fr, the
                // memory is created for en-de.
                if (_projectsProvidersObject.OpenDocument &&
                    _projectsProvidersObject.LanguageDirectionsFilter != null &&
                    _projectsProvidersObject.LanguageDirectionsFilter.Count() > 0)
                {
                    result =
                        _projectsProvidersObject.TranslationMemoryManagementService.
                            CreateServerBasedTranslationMemory(
                            _projectsProvidersObject.LanguageDirectionsFilter.First().SourceCulture,
                            _projectsProvidersObject.LanguageDirectionsFilter.First().TargetCulture,
                            serverUri, organizationUri);
                }
                else
                {
                    // With no open document or no filter, every language direction of the project
                    // configuration is passed.
                    result = _projectsProvidersObject.TranslationMemoryManagementService.
                        CreateServerBasedTranslationMemory(_projectsProvidersObject.ProjectConfiguration.LanguageDirections,serverUri,organizationUri);
                }
            }
            else
            {
                // A single-language project without a valid target language uses the overload that
                // takes no cultures.
                if (LanguageBase.IsNullOrInvalid(_projectsProvidersObject.TargetLanguage))
                {
                    result = _projectsProvidersObject.TranslationMemoryManagementService.CreateServerBasedTranslationMemory(serverUri, organizationUri);
                }
                else
                {
                    result = _projectsProvidersObject.TranslationMemoryManagementService.CreateServerBasedTranslationMemory(
                        _projectsProvidersObject.SourceLanguage.CultureInfo,
                        _projectsProvidersObject.TargetLanguage.CultureInfo, serverUri,organizationUri);
                }
            }
            // A null result adds no provider and publishes nothing.
            if (result!=null)
            {
                // The provider item is built from the new memory's URI and its serialized state
                // and is enabled from the start.
                var translationProviderItem =
                new TranslationProviderItem(result.TranslationMemory.Uri, result.TranslationMemory.SerializeState(),
                    enabled: true);
                var providerItems = new List<ITranslationProviderItem>();
                // The cascade entry is given an empty list of child provider items.
                var item = new ProjectCascadeEntryItem(translationProviderItem, providerItems,
                    true, true, true, 0);
                _projectsProvidersObject.EventAggregator.Publish(new AddProvidersEvent(
                    new List<ProjectCascadeEntryItem> { item },
                    LanguageDirection, _projectsProvidersObject.ProjectConfiguration));
            }
        }

        #endregion

        #region CanExecuteChanged
        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

    }
}

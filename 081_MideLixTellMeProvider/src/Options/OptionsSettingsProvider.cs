/*
 * Supplies option and project-setting actions from the OptionsSettings JSON file. The reader,
 * studio window and settings dialog group are each created lazily on first use and can be replaced
 * through their setters. Each JSON entry is mapped by its Category to an OptionAction or a
 * ProjectSettingAction. Both kinds share the same dialog settings group, where the target page id
 * is stored.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.TellMe.ProviderApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.TellMeProvider.Implementation;

namespace MideLix.TellMeProvider.Options
{
    [TellMeProvider]
    class OptionsSettingsProvider : AbstractTellMeProvider<AbstractOptionSettingAction>
    {
        private const string OptionsSettingsProviderName = "OptionsSettingsProvider";
        private IStudioWindow _studioWindow;
        private ISettingsGroup _dialogSettingsGroup;
        private readonly IResourceService _resourceService;
        private readonly IProjectsViewService _projectsViewService;

        private IJsonReader<AbstractOptionSettingAction> _jsonService;

        public IStudioWindow StudioWindow
        {
            // The first active window is captured and kept unless the setter replaces it.
            get => _studioWindow ?? (_studioWindow = StudioPlatform.Studio.ActiveWindow);
            set => _studioWindow = value;
        }

        public ISettingsGroup DialogSettingsGroup
        {
            // Fetched once from the global user settings. This is the group the actions write the
            // active page id into.
            get => _dialogSettingsGroup ?? (_dialogSettingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(TellMeConstants.SettingsDialog));
            set => _dialogSettingsGroup = value;
        }

        public override IJsonReader<AbstractOptionSettingAction> JsonService { get => _jsonService ?? (_jsonService = GetReader());
            set => _jsonService = value;
        }

        public OptionsSettingsProvider(IResourceService resourceService, IProjectsViewService projectsViewService)
        {
            ProviderName = OptionsSettingsProviderName;
            FilePrefix = TellMeConstants.OptionsSettingsFilePrefix;
            _resourceService = resourceService;
            _projectsViewService = projectsViewService;
        }

        protected override IEnumerable<AbstractOptionSettingAction> GetActions()
        {                   
            return JsonService.Read(FilePrefix, CreateInstance);
        }

        private AbstractOptionSettingAction CreateInstance(JsonData jsonData)
        {
            AbstractOptionSettingAction action = null;
            // Category is compared by exact, case-sensitive match to Options or Project Settings.
            // An entry with any other value, or none, yields null, and that null is passed on into
            // ProviderActions.
            if (jsonData.Category == TellMeConstants.OptionsCategoryName)
            {
                // The shown category is the localized resource string, while the JSON holds the
                // fixed constant.
                action = new OptionAction(StudioWindow, DialogSettingsGroup, jsonData, StringResources.OptionsCategory);
            }

            if (jsonData.Category == TellMeConstants.ProjectSettingsCategoryName)
            {
                // Both services are looked up from the window once per entry, during enumeration.
                var actionService = StudioWindow.ActionService;
                var projectManagementService = StudioWindow.ServiceContext.GetService<IProjectManagementService>();
                action = new ProjectSettingAction(actionService, projectManagementService, DialogSettingsGroup, jsonData, StringResources.ProjectSettingsCategory, _projectsViewService);
            }

            return action;
        }

        private TellMeJsonReader<AbstractOptionSettingAction> GetReader()
        {
            var uiLanguage = _resourceService.UILanguage.Name;
            // Same fallback as the commands provider: an unsupported UI language reads the en-US
            // file.
            if (!_resourceService.SupportedLanguages.Contains(uiLanguage))
            {
                uiLanguage = "en-US";
            }                
            var fileServiceWrapper = new FileServiceWrapper();
            return new TellMeJsonReader<AbstractOptionSettingAction>(fileServiceWrapper, uiLanguage);
        }
    }
}

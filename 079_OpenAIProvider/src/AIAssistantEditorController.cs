/*
 * Builds and hosts the AI assistant panel that is docked beside the translation editor. Initialize
 * reads the selected connection, the provider settings and the telemetry settings from JSON files
 * whose paths come from PathInfo, and writes default files first when they are missing. It then
 * wires an AIProvider, segment helpers, a comparer, a terminology provider and telemetry into a
 * TranslationViewModel, which becomes the view's data context. The public methods forward to the
 * view model's commands with the view as parameter, so they need Initialize to have run first.
 * GetContentControl hands that same view to the host.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using OpenAI.Provider.API;
using OpenAI.Provider.Model;
using OpenAI.Provider.Plugin;
using OpenAI.Provider.ViewModel;
using TelvoDex = Garletor.Desktop.IntegrationApi.ApplicationHost<Garletor.TranslationStudioAutomation.IntegrationApi.Internal.TelvoDexApplication>;
using OpenAI.Provider.Services;
using OpenAI.Provider.Providers;
using Newtonsoft.Json;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.DesktopEditorControllers;
using OpenAI.Provider.Telemetry;
using OpenAI.Provider.Telemetry.Models;
using OpenAI.Provider.Telemetry.Interfaces;
using OpenAI.Provider.Providers.Terminology;
using NLog;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Plugin.Models;
using OpenAI.Provider.View;
using SegmentComparer;

namespace OpenAI.Provider
{
    /// <summary>
    /// Registers the panel with the host under this id, with name and description resource keys and
    /// an icon, and docks it on the right of the editor window.
    /// </summary>
    [ViewPart(
        Id = "AIAssistantEditorController",
        Name = "AIAssistantEditorController_Name",
        Description = "AIAssistantEditorController_Description",
        Icon = "Traods_Copilot_AI_Icon"
    )]
    [ViewPartLayout(
        typeof(EditorController),
        Dock = DockType.Right
    )]
    public class AIAssistantEditorController : AbstractViewPartController
    {
        /// <summary>
        /// Named after this class, so its full name contains "OpenAI.Provider" and matches the file
        /// rule that Log.Setup adds.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private TranslationView _view;
        private EditorController _editorController;

        private PathInfo _pathInfo;
        private TranslationViewModel _translationViewModel;

        protected override void Initialize()
        {
            var methodName = nameof(Initialize);

            _editorController = TelvoDex.Application.GetController<EditorController>();
            // Must exist before GetConfiguration, GetSettings and GetCustomerExperienceSettings
            // run below, since each reads its file path from it; the view model receives the same
            // instance.
            _pathInfo = new PathInfo();

            var configuration = GetConfiguration();
            // Takes the first connection marked Selected; if the configuration or its list is
            // null, or nothing is selected, connection stays null and the provider below is built
            // with null.
            var connection = configuration?.Connections?.FirstOrDefault(a => a.Selected);
            // Logs whether an API key is present but never the key itself; the doubled braces are
            // literal braces in the NLog message template, and "[empty]" stands in for null
            // fields.
            _logger.Info("Method: {methodName}, Load Connection: {{Name: {Name}, Provider: {Provider}, Endpoint: {Endpoint}, Model: {Model}, ApiKeyIsNullOrEmpty: {ApiKeyIsNullOrEmpty}}}", methodName,
                                                                                                                                                                                   connection?.Name ?? "[empty]", 
                                                                                                                                                                                   connection?.Provider ?? "[empty]",
                                                                                                                                                                                   connection?.Endpoint ?? "[empty]",
                                                                                                                                                                                   connection?.Model ?? "[empty]",
                                                                                                                                                                                   string.IsNullOrEmpty(connection?.ApiKey));

            var aiProviderSettings = GetSettings();
            _logger.Info("Method: {methodName}, Load Settings: {@Settings}", methodName, aiProviderSettings);

            // The loader and reader are shared with the telemetry helper; the manifest read here
            // is only logged.
            var _assemblyLoader = new AssemblyLoader();
            var _manifestReader = new ManifestReader();
            var manifest = _manifestReader.GetPluginPackage(_manifestReader.GetManifestFullPath());
            _logger.Info("Method: {methodName}, : {@manifest}", methodName, manifest);

            var provider = new AIProvider(connection);
            var segmentVisitor = new SegmentVisitor();
            var segmentBuilder = new SegmentBuilder();
            var comparer = new Comparer();
            // Created before the view model because the model takes the view in its constructor;
            // the data context is assigned only once the model exists.
            _view = new TranslationView();

            var telemetryHelper = new TelemetryHelper(_assemblyLoader, _manifestReader);

            // Read before the telemetry service is built, so an existing file that lacked a client
            // id already has one when the service receives the settings.
            var customerExperienceSettings = GetCustomerExperienceSettings();
            ITelemetryService telemetry = telemetryHelper.GetTelemetryService(customerExperienceSettings);

            var visualTagTypesProvider = new VisualTagTypesProvider();
            var terminologyProvider = new TerminologyProvider();

            _translationViewModel = new TranslationViewModel(
                _view, _editorController, telemetry, provider, aiProviderSettings, customerExperienceSettings,
                segmentVisitor, segmentBuilder, comparer, terminologyProvider, visualTagTypesProvider, _pathInfo);

            _view.DataContext = _translationViewModel;
        }

        /// <summary>
        /// Each of these forwarders runs one view model command with the view as the command
        /// parameter.
        /// </summary>
        public void ApplyTranslationSuggestion()
        {
            _translationViewModel.ApplyTranslationCommand.Execute(_view);
        }

        public void SelectNextTranslation()
        {
            _translationViewModel.SelectNextTranslationCommand.Execute(_view);
        }

        public void SelectPreviousTranslation()
        {
            _translationViewModel.SelectPreviousTranslationCommand.Execute(_view);
        }

        public void SelectTranslation01()
        {
            _translationViewModel.SelectTranslation01Command.Execute(_view);
        }

        public void SelectTranslation02()
        {
            _translationViewModel.SelectTranslation02Command.Execute(_view);
        }

        public void SelectTranslation03()
        {
            _translationViewModel.SelectTranslation03Command.Execute(_view);
        }

        public void SelectTranslation04()
        {
            _translationViewModel.SelectTranslation04Command.Execute(_view);
        }

        public void SelectTranslation05()
        {
            _translationViewModel.SelectTranslation05Command.Execute(_view);
        }

        public void SwitchFocusOnView()
        {
            _translationViewModel.SwitchFocusOnViewCommand.Execute(_view);
        }

        public void SearchFromLanguage()
        {
            _translationViewModel.SearchFromLanguageCommand.Execute(_view);
        }

        private CustomerExperienceSettings GetCustomerExperienceSettings()
        {
            // An existing file is deserialized, and an empty ClientUid is filled with a new GUID
            // and written back so later sessions reuse that id. A missing file is created from
            // default settings, with no id added here.
            if (File.Exists(_pathInfo.CustomerExperienceFilePath))
            {
                var customerExperienceFileContent = File.ReadAllText(_pathInfo.CustomerExperienceFilePath);
                var customerExperienceSettings = JsonConvert.DeserializeObject<CustomerExperienceSettings>(customerExperienceFileContent);

                if (string.IsNullOrEmpty(customerExperienceSettings.ClientUid))
                {
                    customerExperienceSettings.ClientUid = Guid.NewGuid().ToString();
                    File.WriteAllText(_pathInfo.CustomerExperienceFilePath, JsonConvert.SerializeObject(customerExperienceSettings));
                }

                return customerExperienceSettings;
            }
            else
            {
                var customerExperienceSettings = new CustomerExperienceSettings();
                File.WriteAllText(_pathInfo.CustomerExperienceFilePath, JsonConvert.SerializeObject(customerExperienceSettings));
                return customerExperienceSettings;
            }
        }

        protected override IUIControl GetContentControl()
        {
            return _view;
        }

        private AIProviderSettings GetSettings()
        {
            // Creating the file with default prompts first means the read below always finds a
            // file; read and parse errors here are not caught, unlike in GetConfiguration.
            if (!File.Exists(_pathInfo.ProviderSettingsFilePath))
            {
                CreateDefaultSettingsCompanionFile();
            }

            var settingsFileContent = File.ReadAllText(_pathInfo.ProviderSettingsFilePath);
            var settings = JsonConvert.DeserializeObject<AIProviderSettings>(settingsFileContent);

            return settings;
        }

        private void CreateDefaultSettingsCompanionFile()
        {
            var settings = new AIProviderSettings() { Prompts = GetDefaultPrompts() };

            File.WriteAllText(_pathInfo.ProviderSettingsFilePath, JsonConvert.SerializeObject(settings));
        }

        /// <summary>
        /// Loads the default prompts from a JSON resource embedded in this assembly, shaped like
        /// AIProviderSettings, and keeps only its Prompts.
        /// </summary>
        private static List<Prompt> GetDefaultPrompts()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resourceName = "OpenAI.Provider.DefaultPrompts.json";
            string result = null;

            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }

            // If the resource is absent, parses to null or has no prompts, an empty list is
            // returned instead of null.
            var prompts = result is null
                        ? new List<Prompt>()
                        : JsonConvert.DeserializeObject<AIProviderSettings>(result)?.Prompts ?? new List<Prompt>();

            return prompts;
        }

        private AIConfiguration GetConfiguration()
        {
            // A missing connections file is first written with one default connection, so the read
            // below finds a file.
            if (!File.Exists(_pathInfo.ConnectionsFilePath))
            {
                CreateDefaultConfigurationFile();
            }

            // Read and parse failures are logged and an empty AIConfiguration is returned, so
            // Initialize still runs with no selected connection; JSON that parses to null is
            // passed on as null and handled by the null checks in Initialize.
            try
            {
                var fileContent = File.ReadAllText(_pathInfo.ConnectionsFilePath);
                var configuration = JsonConvert.DeserializeObject<AIConfiguration>(fileContent);

                return configuration;
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(GetConfiguration) + "()", ex);
            }

            return new AIConfiguration();
        }

        private void CreateDefaultConfigurationFile()
        {
            // The default file holds exactly one connection, the one GetDefaultConnection
            // supplies.
            var configuration = new AIConfiguration() { Connections = new List<ModelConnection>() };
            var firstConnection = configuration.GetDefaultConnection();
            configuration.Connections.Add(firstConnection);

            File.WriteAllText(_pathInfo.ConnectionsFilePath, JsonConvert.SerializeObject(configuration));
        }

        /// <summary>
        /// Returns the appSettings value only for an exact, case-sensitive key match; otherwise
        /// null.
        /// </summary>
        private static string GetConfigValue(Configuration config, string propertyName)
        {
            if (config.AppSettings.Settings.AllKeys.Any(a => a == propertyName))
            {
                var keyValue = config.AppSettings.Settings[propertyName].Value;
                return keyValue;
            }

            return null;
        }
    }
}

using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Integration;
using Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.ExtensionBuilders
{
    /// <summary>
    /// Joins a plug-in's auto-suggest provider (an <see cref="AbstractAutoSuggestProvider"/> marked with
    /// <see cref="AutoSuggestProviderAttribute"/>) to the editor's auto-suggest: its settings (on or off, priority) are
    /// kept under its extension's id, and it follows the editor's active document from then on.
    /// </summary>
    [ExtensionBuilder(typeof(AutoSuggestProviderAttribute), typeof(IAutosuggestIntegration))]
    internal class AutoSuggestProviderBuilder : IExtensionBuilder
    {
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            var provider = defaultInstance as AbstractAutoSuggestProvider;
            if (provider == null)
            {
                throw new Exception($"Cannot build an instace of type {typeof(AbstractAutoSuggestProvider)} for the extension type {extension.ExtensionType}");
            }

            var attribute = extension.ExtensionAttribute;
            var settings = new AutoSuggestItem(attribute.Name ?? attribute.Id,
                new AutoSuggestProviderPreference(StudioPluginManager.Resolve<IUserSettingsService>(), attribute.Id));
            provider.Settings = settings.ToPublic();
            provider.Initialize();
            return new AutosuggestIntegration { Provider = new InternalAutoSuggestProviderAdapter(provider), Settings = settings };
        }
    }
}

/*
 * Shows source and target language flags for whichever maintenance session the service reports as
 * active. The constructor subscribes to the service's session-change event, and Dispose
 * unsubscribes from it. Each refresh first resolves the two languages from the active session's TM
 * language direction. It then runs the base flags refresh, which reads them through the
 * SourceLanguage and TargetLanguage overrides.
 */
using System;

using Garletor.Core.Globalization;
using LanguageRegistry = Garletor.Core.Globalization.LanguageRegistry;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class MaintenanceEditorLanguagesControl : SourceTargetLanguageFlagsControl
    {
        private readonly ITranslationMemoryManagementService _service;
        private Language _sourceLanguage;
        private Language _targetLanguage;

        public MaintenanceEditorLanguagesControl(ITranslationMemoryManagementService service)
        {
            _service = service;
            _service.ActiveMaintenanceSessionChanged += _service_ActiveMaintenanceSessionChanged;
            
            UpdateUI(); // first update because the flags control does not necessarily always refresh before the form opens
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing stops the longer-lived service from keeping this disposed control
                // alive and calling UpdateUI on it.
                _service.ActiveMaintenanceSessionChanged -= _service_ActiveMaintenanceSessionChanged;
            }

            base.Dispose(disposing);
        }

        void _service_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        protected override Language SourceLanguage => _sourceLanguage;

        protected override Language TargetLanguage => _targetLanguage;

        protected override void UpdateUI()
        {
            // Languages are resolved first so the overrides already hold current values when the
            // base refresh runs.
            UpdateLanguages();
            base.UpdateUI();
        }

        private void UpdateLanguages()
        {
            // With no active session, both overrides return null until a session becomes active.
            if (_service.ActiveMaintenanceSession == null)
            {
                _sourceLanguage = null;
                _targetLanguage = null;
                return;
            }

            var tmLanguagedirection = _service.ActiveMaintenanceSession.TmLanguageDirectionManagementObject.LanguageDirection;
            // A language is looked up again only when none is cached or its culture differs from
            // the direction's. The async registry lookup runs synchronously through the wrapper,
            // so an unchanged direction costs no lookup.
            if (_sourceLanguage == null || !Equals(_sourceLanguage.CultureInfo, tmLanguagedirection.SourceLanguage))
                _sourceLanguage = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync(tmLanguagedirection.SourceLanguage)));

            if (_targetLanguage == null || !Equals(_targetLanguage.CultureInfo, tmLanguagedirection.TargetLanguage))
                _targetLanguage = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync(tmLanguagedirection.TargetLanguage)));
        }
    }
}

/*
 * Builds the translation memory import settings for an interactive update request from the editor.
 * A fixed set of options is applied first. Then the update mode and the accepted confirmation
 * levels are chosen in one of two ways. When the project's IsLCProject flag is set, both come from
 * the translation memory update task settings, read at document level or project level. Otherwise
 * they come only from the request's AddAsNewTranslation flag.
 */
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Api.Editor;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    internal class InteractiveTmUpdateImportSettingsBuilder : IInteractiveTmUpdateImportSettingsBuilder
    {
        public ImportSettings BuildImportSettings(ITranslationUpdateRequest request,
                                                  TranslationMemorySettings translationMemorySettings)
        {
            // The options set here are the same for every request. Only ExistingTUsUpdateMode and
            // ConfirmationLevels depend on the branch below.
            var importSettings = new ImportSettings();
            importSettings.CheckMatchingSublanguages = false;
            importSettings.IncrementUsageCount = true;
            importSettings.IsDocumentImport = request.DocumentUpdate;
            importSettings.NewFields = ImportSettings.NewFieldsOption.AddToSetup;
            importSettings.ProjectSettings = translationMemorySettings.ProjectSettings;
            importSettings.OverrideTuUserIdWithCurrentContextUser = true;
            importSettings.UseTmUserIdFromBilingualFile = false;

            // Both branches set the same two properties, so the returned settings never leave them
            // unassigned.
            if (request.TranslatableDocument.Descriptor.Project.IsLCProject)
            {
                // Both branch helpers use the task settings resolved once here.
                var updateTmTaskSettings = GetTranslationMemoryUpdateTaskSettings(request.TranslatableDocument.Descriptor);
                importSettings.ExistingTUsUpdateMode = GetUpdateTmTaskTUsUpdateMode(request.AddAsNewTranslation, updateTmTaskSettings);
                importSettings.ConfirmationLevels = GetUpdateTmTaskConfirmationLevels(request.AddAsNewTranslation, updateTmTaskSettings);
            }
            else
            {
                // Without task settings, an existing unit is overwritten unless the request asks
                // for a new translation.
                importSettings.ExistingTUsUpdateMode = request.AddAsNewTranslation
                                                           ? ImportSettings.TUUpdateMode.AddNew
                                                           : ImportSettings.TUUpdateMode.OverwriteCurrent;
                importSettings.ConfirmationLevels = GetConfirmationLevels(request.AddAsNewTranslation);
            }

            return importSettings;
        }

        /// <summary>
        /// AddAsNewTranslation takes precedence over whatever the task settings configure.
        /// MergeTranslation maps to OverwriteCurrent rather than Overwrite.
        /// </summary>
        private ImportSettings.TUUpdateMode GetUpdateTmTaskTUsUpdateMode(bool addAsNewTranslation, TranslationMemoryUpdateTaskSettings updateTmTaskSettings)
        {
            if (addAsNewTranslation)
            {
                return ImportSettings.TUUpdateMode.AddNew;
            }

            switch (updateTmTaskSettings.TmImportOptions.Value)
            {
                case TmImportOption.MergeTranslation:
                    return ImportSettings.TUUpdateMode.OverwriteCurrent;
                case TmImportOption.OverwriteExistingTranslation:
                    return ImportSettings.TUUpdateMode.Overwrite;
                case TmImportOption.LeaveExistingTranslationUnchanged:
                    return ImportSettings.TUUpdateMode.LeaveUnchanged;
                case TmImportOption.KeepMostRecentTranslation:
                    return ImportSettings.TUUpdateMode.KeepMostRecent;
                case TmImportOption.AlwaysAddNewTranslation:
                // Any unlisted option value falls back to AddNew, the same as
                // AlwaysAddNewTranslation.
                default:
                    return ImportSettings.TUUpdateMode.AddNew;
            }
        }

        /// <summary>
        /// Gives the default levels when no task settings are used. For example,
        /// AddAsNewTranslation true yields Translated, ApprovedTranslation, ApprovedSignOff and
        /// Draft, and false yields the first three only.
        /// </summary>
        private ConfirmationLevel[] GetConfirmationLevels(bool addAsNewTranslation)
        {
            var confirmationLevels = new List<ConfirmationLevel>
                                         {
                                             ConfirmationLevel.Translated,
                                             ConfirmationLevel.ApprovedTranslation,
                                             ConfirmationLevel.ApprovedSignOff,
                                         };

            if (addAsNewTranslation)
            {
                confirmationLevels.Add(ConfirmationLevel.Draft);
            }

            return confirmationLevels.ToArray();
        }

        /// <summary>
        /// Example: if the task enables only Translated and ApprovedSignOff and AddAsNewTranslation
        /// is true, the result is Translated, ApprovedSignOff and Draft. If Translated is not
        /// enabled, Draft is not added.
        /// </summary>
        private ConfirmationLevel[] GetUpdateTmTaskConfirmationLevels(bool addAsNewTranslation, TranslationMemoryUpdateTaskSettings updateTmTaskSettings)
        {
            var confirmationLevels = GetTmUpdateTaskConfirmationLevels(updateTmTaskSettings);

            // If there are translated confirmation levels for this update task and the add as new option is set,
            // ensure draft confirmation level is also included
            if (addAsNewTranslation && confirmationLevels.Contains(ConfirmationLevel.Translated) && !confirmationLevels.Contains(ConfirmationLevel.Draft))
            {
                confirmationLevels.Add(ConfirmationLevel.Draft);
            }

            return confirmationLevels.ToArray();
        }

        /// <summary>
        /// Each enabled flag appends one level in the order shown. If no flag is set, the list is
        /// empty.
        /// </summary>
        private List<ConfirmationLevel> GetTmUpdateTaskConfirmationLevels(TranslationMemoryUpdateTaskSettings updateTmTaskSettings)
        {
            var confirmationLevels = new List<ConfirmationLevel>();

            if (updateTmTaskSettings.UpdateWithUnspecifiedSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.Unspecified);
            }
            if (updateTmTaskSettings.UpdateWithDraftSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.Draft);
            }
            if (updateTmTaskSettings.UpdateWithTranslatedSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.Translated);
            }
            if (updateTmTaskSettings.UpdateWithApprovedTranslationSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.ApprovedTranslation);
            }
            if (updateTmTaskSettings.UpdateWithRejectedTranslationSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.RejectedTranslation);
            }
            if (updateTmTaskSettings.UpdateWithApprovedSignOffSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.ApprovedSignOff);
            }
            if (updateTmTaskSettings.UpdateWithRejectedSignOffSegments.Value)
            {
                confirmationLevels.Add(ConfirmationLevel.RejectedSignOff);
            }

            return confirmationLevels;
        }

        /// <summary>
        /// Document-level settings are used only when the language direction's cascade item
        /// explicitly overrides its parent. A missing direction or cascade item falls back to the
        /// project settings.
        /// </summary>
        private TranslationMemoryUpdateTaskSettings GetTranslationMemoryUpdateTaskSettings(ITranslatableDocumentDescriptor documentDescriptor)
        {
            var languageDirection = documentDescriptor.Project.GetLanguageDirection(documentDescriptor.SourceLanguage, documentDescriptor.TargetLanguage);
            if (languageDirection?.CascadeItem?.OverrideParent == true)
            {
                return documentDescriptor.Settings.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>();
            }

            return documentDescriptor.Project.Settings.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>();
        }
    }
}

/*
 * Copies the cloud project's translation memory settings into the project's TM settings group in
 * four optional parts: standard penalties, translation unit status penalties, the field values
 * given to new units, and penalty filters. Each part is mapped only when the cloud sent it, so a
 * missing part leaves the project's own values. GetTmFieldsSettings turns field values into typed
 * TM field values. GetTmFilterSettings parses filters from their expression text, using field
 * definitions from GetFieldDefinitions. All writes happen between SuspendEvents and ResumeEvents
 * on the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    /// <summary>
    /// Copies the cloud's TM penalties, the field values new units get and the penalty filters into the project's
    /// translation memory settings.
    /// </summary>
    internal class TranslationMemorySettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;
        private readonly ILogger _log;

        public TranslationMemorySettingsMapper(IProject project, Models.ProjectSettings projectSettings, ILogger log)
        {
            _project = project;
            _projectSettings = projectSettings;
            _log = log;
        }

        /// <summary>
        /// All TM settings are written while events are suspended, so listeners see one change; a part that fails is
        /// logged and what was written before it stays.
        /// </summary>
        public void MapProjectSettings()
        {
            if (_projectSettings == null)
            {
                // Without cloud settings nothing is written and events are never suspended.
                return;
            }
            var settingsGroup = _project.Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.TranslationMemorySettings>();
            try
            {
                // Because suspending happens inside the try, the finally resumes events even when
                // a later step throws.
                settingsGroup.SuspendEvents();
                if (_projectSettings.StandardPenaltySettings != null)
                {
                    UpdatePenaltySettings(settingsGroup, _projectSettings.StandardPenaltySettings);
                }
                if (_projectSettings.TranslationUnitStatusPenaltySettings != null)
                {
                    UpdateTuStatusPenaltiesSettings(settingsGroup, _projectSettings.TranslationUnitStatusPenaltySettings);
                }
                if (_projectSettings.FieldUpdateSettings != null)
                {
                    // The new list of values is built in full before it is assigned. A value that
                    // fails to parse therefore leaves the project's field values as they were, and
                    // it also skips the filter step after it.
                    settingsGroup.ProjectSettings.Value = GetTmFieldsSettings(_projectSettings.FieldUpdateSettings);
                }
                if (_projectSettings.PenaltyFilterSettings != null)
                {
                    settingsGroup.Filters.Value = GetTmFilterSettings(_projectSettings.PenaltyFilterSettings);
                }
            }
            catch (Exception exception)
            {
                _log.LogError(exception, "An error occurred converting Cloud project settings to TM settings");
            }
            finally
            {
                settingsGroup.ResumeEvents();
            }
        }

        private static void UpdatePenaltySettings(Garletor.ProjectApi.Settings.TranslationMemorySettings settings, StandardPenaltySettings penalties)
        {
            // The names differ between cloud and project here: deleted memory tags map to the
            // missing formatting penalty, and a tag mismatch maps to the different formatting
            // penalty.
            settings.MissingFormattingPenalty.Value = penalties.MemoryTagsDeleted;
            settings.DifferentFormattingPenalty.Value = penalties.TagMismatch;
            settings.MultipleTranslationsPenalty.Value = penalties.MultipleTranslations;
            settings.AutoLocalizationPenalty.Value = penalties.AutoLocalization;
            settings.TextReplacementPenalty.Value = penalties.TextReplacement;
            settings.AlignmentPenalty.Value = penalties.Alignment;
            settings.CharacterWidthDifferencePenalty.Value = penalties.CharacterWidthDifference;
        }

        private static void UpdateTuStatusPenaltiesSettings(Garletor.ProjectApi.Settings.TranslationMemorySettings settings, TranslationUnitStatusPenaltySettings penalties)
        {
            settings.TranslatedTuStatusPenalty.Value = penalties.Translated;
            settings.RejectedTranslationTuStatusPenalty.Value = penalties.RejectedTranslation;
            settings.ApprovedTranslationTuStatusPenalty.Value = penalties.ApprovedTranslation;
            settings.RejectedSignOffTuStatusPenalty.Value = penalties.RejectedSignOff;
            settings.ApprovedSignOffTuStatusPenalty.Value = penalties.ApprovedSignOff;
            settings.NotTranslatedTuStatusPenalty.Value = penalties.NotTranslated;
            settings.DraftTuStatusPenalty.Value = penalties.Draft;
        }

        /// <summary>
        /// A filter whose expression can't be read is logged and left out; the others stay.
        /// </summary>
        private List<Filter> GetTmFilterSettings(ICollection<PenaltyFilter> penaltyFilters)
        {
            var filters = new List<Filter>();
            foreach (var penaltyFilter in penaltyFilters)
            {
                try
                {
                    // Each filter gets its own field definitions, built from the fields its
                    // expression lists. A parse failure, or a null expression, is caught for that
                    // filter alone.
                    var expression = new FilterExpressionParser(GetFieldDefinitions(penaltyFilter.Expression.Fields)).Parse(penaltyFilter.Expression.Value);
                    // A missing penalty becomes 0, keeping the filter without lowering matches.
                    filters.Add(new Filter(expression, penaltyFilter.Name, penaltyFilter.Penalty ?? 0));
                }
                catch (Exception exception)
                {
                    _log.LogError(exception, "The penalty filter {0} of the cloud project could not be read", penaltyFilter.Name);
                }
            }
            // The returned list replaces the project's filters in full, so a filter that could not
            // be read is dropped from the project, not kept from before.
            return filters;
        }

        /// <summary>
        /// Field types are matched to the TM's by name; an unknown type is logged and the field still added, so the
        /// parser knows every field an expression names.
        /// </summary>
        private FieldDefinitions GetFieldDefinitions(ICollection<FilterExpressionField> fields)
        {
            var definitions = new FieldDefinitions();
            foreach (var field in fields ?? new List<FilterExpressionField>())
            {
                // Matching goes through the enum names: a cloud type whose name is also a TM
                // FieldValueType name is taken as that type.
                if (!Enum.TryParse(field.Type.ToString(), out Garletor.LanguagePlatform.TranslationMemory.FieldValueType type))
                {
                    _log.LogError("Unknown field type {0}", field.Type);
                }
                // When parsing fails, the out variable holds the enum's default value, and the
                // field is added with that type.
                definitions.Add(new Field(field.Name, type));
            }
            return definitions;
        }

        private static FieldValues GetTmFieldsSettings(ICollection<Models.FieldValue> cloudValues)
        {
            var fieldValues = new FieldValues();
            foreach (var item in cloudValues)
            {
                // A type not listed in this switch adds nothing, so that field gets no value in
                // the project's list.
                switch (item.Type)
                {
                    case Models.FieldValueType.SingleString:
                        // Single-value types take only the first value; an empty Values list gives
                        // null here.
                        fieldValues.Add(new SingleStringFieldValue(item.FieldName, item.Values.FirstOrDefault()));
                        break;
                    case Models.FieldValueType.MultipleString:
                        fieldValues.Add(new MultipleStringFieldValue(item.FieldName, item.Values));
                        break;
                    case Models.FieldValueType.DateTime:
                        // Stored as UTC, e.g. "2020-05-01T10:00:00+02:00" becomes 08:00 UTC.
                        fieldValues.Add(new DateTimeFieldValue(item.FieldName, DateTimeOffset.Parse(item.Values.FirstOrDefault()).UtcDateTime));
                        break;
                    case Models.FieldValueType.SinglePicklist:
                        fieldValues.Add(new SinglePicklistFieldValue(item.FieldName, new PicklistItem(item.Values.FirstOrDefault())));
                        break;
                    case Models.FieldValueType.MultiplePicklist:
                        fieldValues.Add(new MultiplePicklistFieldValue(item.FieldName, item.Values.Select(v => new PicklistItem(v)).ToList()));
                        break;
                    case Models.FieldValueType.Integer:
                        // int.Parse throws on null or on text that is not a whole number. For
                        // example, "12" gives 12 while "12.5" throws, and the throw reaches the
                        // catch in MapProjectSettings.
                        fieldValues.Add(new IntFieldValue(item.FieldName, int.Parse(item.Values.FirstOrDefault())));
                        break;
                }
            }
            return fieldValues;
        }
    }
}

/*
 * Declares import and export operations over a translation quality assessment settings object,
 * each returning a boolean.
 */
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    public interface IProfileSettingsImportExportService
    {
        bool Import(TranslationQualityAssessmentSettings translationQualityAssessmentSettings);
        bool Export(TranslationQualityAssessmentSettings translationQualityAssessmentSettings);
    }
}

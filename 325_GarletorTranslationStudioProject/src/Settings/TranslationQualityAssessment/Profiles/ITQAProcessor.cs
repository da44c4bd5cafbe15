/*
 * Gets a TQAProfile from translation quality assessment settings, and updates those settings from
 * a given profile.
 */
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles
{
    public interface ITQAProcessor
    {
        TQAProfile GetTQAProfile(TranslationQualityAssessmentSettings tqaSettings);

        void UpdateTQASettings(TQAProfile tqaProfile, TranslationQualityAssessmentSettings tqaSettings);
    }
}

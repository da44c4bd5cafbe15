/*
 * Features that can be queried; only AllowSupportingApplications can report licensed.
 */
namespace Garletor.TranslationStudioAutomation.Licensing
{
    public enum StudioFeature
    {
        AllowSupportingApplications,
        Basic,
        FileTypeManager
    }
}

/*
 * Three ways to handle tag problems: stop, fall back to source segment content, or continue with
 * errors.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    public enum TagIssuesSettingValues
    {
        StopProcessing,
        UseSourceSegmentContent,
        ContinueWithErrors
    }
}

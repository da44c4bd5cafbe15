/*
 * Ways to group the reports view, with explicit values.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public enum ReportsViewGroupByCategory
    {
        /// <summary>
        /// Language is 0, so it is the default value of the enum.
        /// </summary>
        Language = 0,
        ReportType = 1
    }
}

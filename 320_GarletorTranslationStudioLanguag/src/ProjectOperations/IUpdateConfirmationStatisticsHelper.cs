/*
 * Per-file check and cache setter for whether statistics should be calculated.
 */
namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public interface IUpdateConfirmationStatisticsHelper
	{
		bool ShouldCallCalculateStatistics(string fileId);

		void SetCacheValueForCalculateStatistics(string fileId);
	}
}

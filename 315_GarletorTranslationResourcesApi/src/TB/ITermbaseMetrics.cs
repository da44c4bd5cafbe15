/*
 * Exposes the total number of terms in a termbase.
 */
namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITermbaseMetrics
	{
		int TotalTermCount { get; }
	}
}

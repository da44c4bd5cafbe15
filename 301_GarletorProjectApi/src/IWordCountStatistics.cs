/*
 * Declares word count data with repetition and total counts, a value status, and a reset.
 */
namespace Garletor.ProjectApi
{
	public interface IWordCountStatistics
	{
		ICountData Repetitions { get; }

		ICountData Total { get; }

		ValueStatus WordCountStatus { get; }

		void Reset();
	}
}

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// When a memory's fuzzy index statistics are out of date.
	/// </summary>
	internal static class FuzzyIndexStatistics
	{
		/// <summary>
		/// Never computed for a memory that has units, or computed when the memory had a tenth more or fewer units than
		/// <paramref name="translationUnitCount"/>.
		/// </summary>
		public static bool ShouldRecompute(int translationUnitCount, int? lastRecomputeSize)
		{
			if (!lastRecomputeSize.HasValue)
			{
				return translationUnitCount > 0;
			}
			return System.Math.Abs(translationUnitCount - lastRecomputeSize.Value) * 10 > lastRecomputeSize.Value;
		}
	}
}

namespace Garletor.ProjectApi.Translation
{
	/// <summary>
	/// Keys of the metadata that translation results and the translation origins of segments carry.
	/// </summary>
	public static class TranslationConstants
	{
		/// <summary>
		/// The key of a result's <see cref="FuzzyMatchRepair.SearchResultMatchRepairMetaData"/>, and of
		/// the flag a segment's translation origin gets when a repaired result is applied to it.
		/// </summary>
		public const string FuzzyMatchRepair = "FuzzyMatchRepair";
	}
}

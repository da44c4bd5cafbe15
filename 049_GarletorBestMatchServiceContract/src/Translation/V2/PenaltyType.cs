namespace Garletor.BestMatchService.Contracts.Translation.V2
{
	/// <summary>
	/// Defines the PenaltyType.
	/// </summary>
	public enum PenaltyType
	{
		/// <summary>
		/// Defines the TagMismatch.
		/// </summary>
		TagMismatch,

		/// <summary>
		/// Defines the MemoryTagsDeleted.
		/// </summary>
		MemoryTagsDeleted,

		/// <summary>
		/// Defines the TargetSegmentMismatch.
		/// </summary>
		TargetSegmentMismatch,

		/// <summary>
		/// Defines the FilterPenalty.
		/// </summary>
		FilterPenalty,

		/// <summary>
		/// Defines the ProviderPenalty.
		/// </summary>
		ProviderPenalty,

		/// <summary>
		/// Defines the MultipleTranslations.
		/// </summary>
		MultipleTranslations,

		/// <summary>
		/// Defines the TextReplacement.
		/// </summary>
		TextReplacement,

		/// <summary>
		/// Defines the Alignment.
		/// </summary>
		Alignment
	}
}

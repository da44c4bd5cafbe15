namespace Garletor.Core.LanguageProcessing.Segmentation
{
	/// <summary>
	/// What the target of a newly segmented paragraph holds. A target that already has text is
	/// always split by the target language's rules, whatever the mode.
	/// </summary>
	public enum TargetSegmentCreationMode
	{
		/// <summary>
		/// Each source segment gets an empty target segment.
		/// </summary>
		Empty,

		/// <summary>
		/// Each source segment gets a target segment holding a copy of its content.
		/// </summary>
		CopySource,

		/// <summary>
		/// An empty target takes the source's segmentation, with empty target segments.
		/// </summary>
		UseSourceSegmentationForEmptyTarget
	}
}

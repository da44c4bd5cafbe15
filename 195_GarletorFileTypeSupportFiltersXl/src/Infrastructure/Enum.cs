namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	/// <summary>
	/// Tokenizer processing state for cdata blocks
	/// </summary>
	public enum CDataProcessingState
	{
		/// <summary>
		/// A CDATA block moves through these states in order. Not writing the start tag yet lets
		/// the tag be emitted only once.
		/// </summary>
		NotInsideCData,
		InsideCDataButStartTagNotWritten,
		InsideCDataWithStartTagWritten
	}

	/// <summary>
	/// Used when transforming xliff elements to intermediate objects
	/// </summary>
	internal enum ContainerType
	{
		None,
		TagPair,
		Placeholder,
		SubFlow,
		SegmentMarker,
		CustomMarker,
		PotentialTagPair
	}
}

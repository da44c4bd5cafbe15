namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// What aligning a translation unit came to.
	/// </summary>
	public enum AlignResult
	{
		/// <summary>Fragments of the source were matched with fragments of the target.</summary>
		Aligned,

		/// <summary>The model matched no fragment of the unit.</summary>
		NotAligned
	}
}

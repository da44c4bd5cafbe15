namespace Garletor.Core.LanguageProcessing.Segmentation
{
	/// <summary>
	/// What the <see cref="Segmentor"/> does with the paragraphs it is given.
	/// </summary>
	public enum Mode
	{
		/// <summary>
		/// Paragraphs that have no segments yet are split into sentence segments.
		/// </summary>
		DoSegmentation
	}
}

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// The stages a translation model goes through while it is built.
	/// </summary>
	public enum TranslationModelProgressStage
	{
		Preparing,
		Encoding,
		Computing,
		Merging,
		Analysing,
		Saving
	}
}

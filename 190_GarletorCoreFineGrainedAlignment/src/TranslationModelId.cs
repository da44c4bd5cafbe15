namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Identifies a translation model (the word translation statistics an aligner uses).
	/// </summary>
	public abstract class TranslationModelId
	{
	}
}

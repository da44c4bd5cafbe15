namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Identifies a translation model built from chi-squared co-occurrence statistics.
	/// </summary>
	public abstract class ChiSquaredTranslationModelId : TranslationModelId
	{
	}
}

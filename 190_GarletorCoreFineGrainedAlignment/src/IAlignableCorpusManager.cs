namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Finds alignable corpora by their ids.
	/// </summary>
	public interface IAlignableCorpusManager
	{
	}
}

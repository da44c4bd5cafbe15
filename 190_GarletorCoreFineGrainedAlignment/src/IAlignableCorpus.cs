namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// A corpus of source/target pairs a translation model can be built from.
	/// </summary>
	public interface IAlignableCorpus
	{
		AlignableCorpusId Id { get; }

		IPairEnumerator GetPairEnumerator();
	}
}

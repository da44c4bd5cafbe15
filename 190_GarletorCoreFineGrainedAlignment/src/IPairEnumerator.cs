using System.Threading.Tasks;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Walks the pairs of an alignable corpus.
	/// </summary>
	public interface IPairEnumerator
	{
		IAlignableContentPair Current { get; }

		Task<bool> MoveNextAsync();
	}
}

/*
 * Presents one annotated translation memory of a call as an alignable corpus. Its pairs come from
 * a PairEnumerator over the same context and memory. Its aligner definition is read from the
 * call's alignable storage using the memory's numeric id.
 */
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// A translation memory of the call's storage as an alignable corpus.
	/// </summary>
	internal class AlignableCorpus : IAlignableCorpusAsync
	{
		private readonly ReadOnlyCallContext _context;
		private readonly AnnotatedTranslationMemory _tm;

		public AlignableCorpus(ReadOnlyCallContext context, AnnotatedTranslationMemory tm, AlignableCorpusId id)
		{
			_context = context;
			_tm = tm;
			Id = id;
		}

		public AlignableCorpusId Id { get; }

		public IPairEnumerator GetPairEnumerator()
		{
			return new PairEnumerator(_context, _tm);
		}

		public Task<AlignerDefinition> GetAlignerDefinitionAsync()
		{
			return _context.ReadOnlyAlignableStorage().GetAlignerDefinitionAsync(_tm.Tm.ResourceId.Id);
		}
	}
}

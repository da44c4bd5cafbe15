/*
 * Walks the translation units of one translation memory in batches from the resource manager,
 * handing each out through Current as an alignable pair once its segments are tokenized. Current
 * stays null until MoveNextAsync first returns true.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
    internal class PairEnumerator : IPairEnumerator
    {
        private readonly ReadOnlyCallContext _context;

		private readonly AnnotatedTranslationMemory _tm;

		private readonly RegularIterator _iter = new RegularIterator();

		private List<TranslationUnit> _tus;

		private int _ix;

		private IAlignableContentPair _pair;

		public IAlignableContentPair Current
		{
			get
			{
				return _pair;
			}
		}

		public PairEnumerator(ReadOnlyCallContext context, AnnotatedTranslationMemory tm)
		{
			_context = context;
			_tm = tm;
		}

		public async Task<bool> MoveNextAsync()
		{
			// A batch is fetched on the first call and whenever the index has reached the end of
			// the current batch.
			if (_tus == null || _ix == _tus.Count)
			{
				_tus = await _context.ReadOnlyResourceManager.GetTusForAlignment(_tm.Tm.ResourceId, _iter, false, false);
				if (_tus == null || _tus.Count == 0)
				{
					// A null or empty batch ends the enumeration.
					return false;
				}
				_ix = 0;
			}
			TranslationUnit tu = _tus[_ix];
			_ix++;
			// Both segments are tokenized before the pair is built.
			await _tm.SourceTools.EnsureTokenizedSegmentAsync(tu.SourceSegment);
			await _tm.TargetTools.EnsureTokenizedSegmentAsync(tu.TargetSegment);
			_pair = new AlignableTu(tu);
			return true;
		}
    }
}

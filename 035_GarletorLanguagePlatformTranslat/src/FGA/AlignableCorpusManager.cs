/*
 * Turns a corpus id into an alignable corpus of the call's storage. Only
 * StorageBasedAlignableCorpusId ids are accepted. Their token loads the annotated memory through
 * the context, and the resulting corpus keeps the id it was asked for.
 */
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// Finds the memories of the call's storage as alignable corpora.
	/// </summary>
	internal class AlignableCorpusManager : IAlignableCorpusManagerAsync
	{
		private readonly ReadOnlyCallContext _context;

		public AlignableCorpusManager(ReadOnlyCallContext context)
		{
			_context = context;
		}

		public async Task<IAlignableCorpusAsync> GetAlignableCorpusAsync(AlignableCorpusId id)
		{
			StorageBasedAlignableCorpusId storageId = id as StorageBasedAlignableCorpusId;
			// Any other id type, and a null id, fail here with InvalidOperation.
			if (storageId == null)
				throw new LanguagePlatformException(ErrorCode.InvalidOperation, "Not a corpus of this storage: " + id);
			AnnotatedTranslationMemory tm = await _context.GetAnnotatedTranslationMemory(storageId.ToToken());
			return new AlignableCorpus(_context, tm, id);
		}
	}
}

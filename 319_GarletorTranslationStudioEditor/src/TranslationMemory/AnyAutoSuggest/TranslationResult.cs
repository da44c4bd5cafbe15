/*
 * Holds one candidate translation, its match type and score. The translation is split into chunks
 * once and the chunks are cached.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	public class TranslationResult
	{
		private List<string> _chunks;

		public string Translation { get; set; }
		public TranslationResultType MatchType { get; set; }
		public int Score { get; set; }

		public List<string> GetChunks(string chunkInfoTag)
		{
			// The chunks are computed on the first call only; later calls return the cached list
			// whatever tag is passed, and changing Translation afterwards does not refresh them.
			if (_chunks == null)
			{
				var cip = new ChunkInfoParser(chunkInfoTag);
				_chunks = cip.ParseChunks(Translation);
			}
			return _chunks;
		}
	}
}

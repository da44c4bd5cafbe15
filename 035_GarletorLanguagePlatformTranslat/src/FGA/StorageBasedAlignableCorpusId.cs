/*
 * Identifies a memory of a storage by its numeric id and its guid. ToToken turns it back into the
 * token that the context loads memories by, and equality compares both parts.
 */
using System;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// Names a translation memory of a storage as an alignable corpus.
	/// </summary>
	public class StorageBasedAlignableCorpusId : AlignableCorpusId
	{
		public StorageBasedAlignableCorpusId()
		{
		}

		/// <summary>
		/// The token's parts are copied out, so later changes to TmId or TmGuid don't touch the
		/// token.
		/// </summary>
		public StorageBasedAlignableCorpusId(PersistentObjectToken tmId)
		{
			TmId = tmId.Id;
			TmGuid = tmId.Guid;
		}

		public int TmId { get; set; }

		public Guid TmGuid { get; set; }

		public PersistentObjectToken ToToken()
		{
			return new PersistentObjectToken(TmId, TmGuid);
		}

		public override bool Equals(object obj)
		{
			StorageBasedAlignableCorpusId other = obj as StorageBasedAlignableCorpusId;
			return other != null && other.TmId == TmId && other.TmGuid == TmGuid;
		}

		public override int GetHashCode()
		{
			// Only TmId feeds the hash. Ids that are equal share a TmId, so they always hash
			// alike.
			return TmId;
		}

		public override string ToString()
		{
			return "TM " + TmId;
		}
	}
}

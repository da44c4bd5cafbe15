using System;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// Names the translation model a memory of a storage keeps of its own units.
	/// </summary>
	public class StorageBasedTranslationModelId : ChiSquaredTranslationModelId
	{
		public StorageBasedTranslationModelId()
		{
		}

		public StorageBasedTranslationModelId(PersistentObjectToken tmId)
		{
			TmId = tmId.Id;
			TmGuid = tmId.Guid;
		}

		public int TmId { get; set; }

		public Guid TmGuid { get; set; }
	}
}

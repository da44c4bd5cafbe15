using System;
using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Manages the translation models of a storage, resolving their cultures through a culture metadata manager.
	/// </summary>
	public class TranslationModelManager : ITranslationModelManager
	{
		public TranslationModelManager(ITranslationModelStorage storage, ICultureMetadataManager cultureMetadataManager)
		{
			Storage = storage ?? throw new ArgumentNullException(nameof(storage));
			CultureMetadataManager = cultureMetadataManager ?? throw new ArgumentNullException(nameof(cultureMetadataManager));
		}

		public ITranslationModelStorage Storage { get; }

		public ICultureMetadataManager CultureMetadataManager { get; }
	}
}

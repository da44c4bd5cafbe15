/*
 * Wraps a translation memory's translation unit with an identifier made from the memory URI and
 * the unit's resource ID. Display and memory views share one underlying unit.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	internal class TranslationUnitItem : ITranslationUnitItem
	{
		private TranslationUnit _translationUnit;
		private readonly Api.Common.TranslationUnitUniqueIdentifier _uniqueIdentifier;

		public TranslationUnitItem(TranslationUnit tu, string tmUri)
		{
			_translationUnit = tu;
			// The identifier is fixed at construction, so tu must not be null. Later replacing the
			// unit does not change the identifier.
			_uniqueIdentifier = new Api.Common.TranslationUnitUniqueIdentifier(tmUri, _translationUnit.ResourceId);
		}

        /// <summary>
        /// Returns the same instance as MemoryTranslationUnit, so setting that property changes
        /// this one too.
        /// </summary>
        public LanguagePlatform.TranslationMemory.TranslationUnit DisplayTranslationUnit { get { return _translationUnit; } }

		public TranslationUnit MemoryTranslationUnit
		{
			get
			{
				return _translationUnit;
			}
			set { _translationUnit = value; }
		}

		public Api.Common.TranslationUnitUniqueIdentifier UniqueIdentifier
		{
			get
			{
				return _uniqueIdentifier;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
            // no resources to dispose of
		}
	}
}

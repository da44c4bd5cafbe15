/*
 * Hands out translation memory repositories; the create and open methods build a fresh repository
 * each call and differ only in the flag given to its constructor, false for create and true for
 * open.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
	/// <summary>
	/// A factory for <see cref="ITranslationMemoryRepository" />.
	/// </summary>
	public class TranslationMemoryRepositoryFactory : ITranslationMemoryRepositoryFactory
	{
		/// <inheritdoc />
        public ITranslationMemoryRepository CreateTranslationMemoryRepository()
		{
			return new TranslationMemoryRepository(false);
		}

		/// <inheritdoc />
		public ITranslationMemoryRepository OpenTranslationMemoryRepository()
		{
			return new TranslationMemoryRepository(true);
		}
	}
}

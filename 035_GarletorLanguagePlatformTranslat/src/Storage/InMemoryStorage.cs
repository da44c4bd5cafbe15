namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A storage that keeps its memories in memory only. Its implementation is not part of these
	/// sources: no concrete storage of this kind is built.
	/// </summary>
	internal abstract class InMemoryStorage : DbStorage
	{
		protected InMemoryStorage()
			: base(null)
		{
		}
	}
}

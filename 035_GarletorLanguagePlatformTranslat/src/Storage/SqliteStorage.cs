using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The storage of a file-based translation memory, where passwords give levels of permission.
	/// Its schema and queries are not part of these sources: no concrete storage of this kind is
	/// built, and <see cref="StorageFactory"/> refuses file containers.
	/// </summary>
	internal abstract class SqliteStorage : DbStorage
	{
		protected SqliteStorage()
			: base(null)
		{
		}

		public abstract Permission GetPasswordPermissionLevel(PersistentObjectToken tmId, string password);
	}
}

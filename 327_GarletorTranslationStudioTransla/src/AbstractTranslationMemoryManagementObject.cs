namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The base of the memories the translation memory manager lists: each opens its memory again on request, so that
	/// a wizard that finds a memory's object without its memory can have it loaded.
	/// </summary>
	public abstract class AbstractTranslationMemoryManagementObject
	{
		/// <summary>
		/// Opens the memory again, so that what changed in it shows.
		/// </summary>
		public abstract void RefreshTranslationMemory();
	}
}

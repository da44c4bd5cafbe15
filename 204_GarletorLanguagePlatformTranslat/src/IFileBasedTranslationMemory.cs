namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory kept in one file on this machine.
	/// </summary>
	public interface IFileBasedTranslationMemory : ITranslationMemory
	{
		/// <summary>The path of the memory's file.</summary>
		string FilePath { get; }
	}
}

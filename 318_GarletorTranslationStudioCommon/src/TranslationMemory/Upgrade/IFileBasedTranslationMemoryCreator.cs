namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	using GarletorTranslationMemoriesApi = LanguagePlatform.TranslationMemoryApi;

	/// <summary>
	/// Declares methods for creating new TM's.
	/// </summary>
	public interface IFileBasedTranslationMemoryCreator
	{
		/// <summary>
		/// Gets or sets the directory to store TM's.
		/// </summary>
		string TranslationMemoryDirectory { get; set; }

		/// <summary>
		/// Creates the empty translation memory.
		/// </summary>
		/// <param name="setup">The setup object.</param>
		/// <returns>A <see cref="GarletorTranslationMemoriesApi.ITranslationMemory"/> instance.</returns>
		GarletorTranslationMemoriesApi.ITranslationMemory CreateEmptyTranslationMemory(ITranslationMemorySetupOptions setup);

		/// <summary>
		/// Determines whether this instance is valid.
		/// </summary>
		/// <param name="errorMessage">Error message.</param>
		/// <returns>
		///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </returns>
		bool IsValid(out string errorMessage);

		/// <summary>
		/// Determines whether name is valid.
		/// </summary>
		/// <param name="translationMemoryName">Name of the translation memory.</param>
		/// <param name="errorMessage">Error message, when name is not valid.</param>
		/// <returns>
		///   <c>true</c> if this instance is name is valid; otherwise, <c>false</c>.
		/// </returns>
		bool IsValidName(string translationMemoryName, out string errorMessage);

		/// <summary>
		/// Determines whether copyright is valid.
		/// </summary>
		/// <param name="translationMemoryCopyright">Copyright of the translation memory.</param>
		/// <param name="errorMessage">Error message, when copyright is not valid.</param>
		/// <returns>
		///   <c>true</c> if this instance is copyright is valid; otherwise, <c>false</c>.
		/// </returns>
		bool IsValidCopyright(string translationMemoryCopyright, out string errorMessage);

		/// <summary>
		/// Determines whether description is valid.
		/// </summary>
		/// <param name="translationMemoryDescription">Description of the translation memory.</param>
		/// <param name="errorMessage">Error message, when description is not valid.</param>
		/// <returns>
		///   <c>true</c> if this instance is description is valid; otherwise, <c>false</c>.
		/// </returns>
		bool IsValidDescription(string translationMemoryDescription, out string errorMessage);
	}
}

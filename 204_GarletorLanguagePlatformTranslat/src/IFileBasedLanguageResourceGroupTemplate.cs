namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>A file-based LanguageResourceGroup template.</summary>
	public interface IFileBasedLanguageResourceGroupTemplate : ILanguageResourceGroupTemplate
	{
		/// <summary>Gets the path to the file.</summary>
		/// <value>The path to the file.</value>
		string FilePath { get;}

		/// <summary>Saves the group to the file.</summary>
		void Save();

		/// <summary>Saves the group to a new file.</summary>
		/// <param name="filePath">The path to the new file.</param>
		void SaveAs(string filePath);
	}
}

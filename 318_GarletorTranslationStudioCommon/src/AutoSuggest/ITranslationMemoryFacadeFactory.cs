namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	/// <summary>
	/// Encapsulates the concept of a factory which creates objects that are responsible for representing the TM
	/// </summary>
	public interface ITranslationMemoryFacadeFactory
	{
		/// <summary>
		/// Creates faced which is supposed to hide the irrelevant internals of the TM API
		/// </summary>
		/// <param name="translationMemoryFilePath"></param>
		/// <returns></returns>
		ITranslationMemoryFacade CreateTranslationMemoryFacade(string translationMemoryFilePath);

		/// <summary>
		/// Verifies the data needed to build the translation memory are valid
		/// </summary>
		/// <param name="translationMemoryFilePath">Path to the translation memory</param>
		/// <param name="invalidMessage">Describes why it is not valid</param>
		/// <returns>True if the data is valid; false otherwise</returns>
		bool IsTranslationMemoryFilePathValid(string translationMemoryFilePath, out string invalidMessage);
	}
}

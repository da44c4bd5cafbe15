namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// None means no folder node is selected. The language resources folder lists the language resource templates
	/// (groups), so the two names are one folder.
	/// </summary>
	public enum TmExplorerFolder
	{
		None,
		MemoriesFolder,
		LanguageResourcesFolder,
		LanguageResourceTemplates = LanguageResourcesFolder,
		ProjectTms,
		Servers
	}
}

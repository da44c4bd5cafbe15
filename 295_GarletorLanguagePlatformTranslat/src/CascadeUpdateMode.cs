namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Which providers of a cascade an update goes to: all that take updates, or the first of them.
	/// </summary>
	public enum CascadeUpdateMode
	{
		UpdateAll,
		UpdateFirst
	}
}

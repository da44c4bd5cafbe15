namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// How an edited unit is stored.
	/// </summary>
	public enum EditUpdateMode
	{
		Normal,
		Prepend
	}
}

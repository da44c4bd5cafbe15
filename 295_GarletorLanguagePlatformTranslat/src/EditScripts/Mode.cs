namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// How a field change treats the value that is there: replace it, or add to it (multiple-value
	/// fields) at the end or the start. The values are sent to the storage; keep them.
	/// </summary>
	public enum Mode
	{
		Replace = 0,
		Append = 1,
		Prepend = 2
	}
}

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// How a field change treats the value that is there: replace it (assign), add to it (multiple-value
	/// fields) at the end or the start, or remove the values given from it (multiple-value fields). The values are
	/// sent to the storage; keep them.
	/// </summary>
	public enum Mode
	{
		Replace = 0,
		Assign = Replace,
		Append = 1,
		Add = Append,
		Prepend = 2,
		Remove = 3
	}
}

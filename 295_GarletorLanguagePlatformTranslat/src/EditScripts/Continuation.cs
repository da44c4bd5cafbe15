namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Whether a script goes on after the first action that changed a unit.
	/// </summary>
	public enum Continuation
	{
		Continue,
		StopOnFirstMatch
	}
}

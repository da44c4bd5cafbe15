namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Whether a translation memory aligns the words of its units (fine-grained alignment), and how: not at all,
	/// the older way, on request, or as units are added.
	/// </summary>
	public enum FGASupport
	{
		Off,
		Legacy,
		NonAutomatic,
		Automatic
	}
}

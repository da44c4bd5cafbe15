namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	using LanguagePlatform.TranslationMemory;

	/// <summary>
	/// Una TM file contains many source/target language pairs.
	/// A <see cref="IInputLanguageDirectionData"/> instance holds properties 
	/// about language direction, statistics and a reference back to its original TM.
	/// </summary>
	public interface IInputLanguageDirectionData
	{
		/// <summary>
		/// Back-reference to the legacy memory this direction belongs to.
		/// </summary>
		ITmxLegacyTranslationMemory TranslationMemory { get; }
		ILegacyLanguageDirectionData LanguageDirectionData { get; }
		/// <summary>
		/// Import counts for this direction only.
		/// </summary>
		ImportStatistics ImportStatistics { get; }
	}
}

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// Defines a TM file based TM and related objects.
	/// </summary>
	public interface ITmxLegacyTranslationMemory
	{
		string FilePath { get; }

		ILegacyTranslationMemorySetup Setup { get; }
	}
}

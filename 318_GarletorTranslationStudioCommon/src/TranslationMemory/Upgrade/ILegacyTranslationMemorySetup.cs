using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// What a legacy translation memory (a file of an older or other format) holds, as read from it: its name,
	/// its language directions with their unit counts and its fields.
	/// </summary>
	public interface ILegacyTranslationMemorySetup
	{
		string Name { get; }

		string Description { get; }

		string Copyright { get; }

		ILegacyLanguageDirectionData[] LanguageDirections { get; }

		FieldDefinitions Fields { get; }

		/// <summary>
		/// The units of all its language directions.
		/// </summary>
		int TotalTranslationUnitCount { get; }

		BuiltinRecognizers Recognizers { get; }

		WordCountFlags WordCountFlags { get; }
	}
}

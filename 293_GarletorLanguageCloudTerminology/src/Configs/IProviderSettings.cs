using System.Collections.Generic;
using System.Globalization;
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs;

/// <summary>
/// A user's settings for the cloud terminology provider: the termbases chosen, the languages of the
/// current lookup, the search kind and how term recognition treats fuzzy, short and overlapping terms.
/// </summary>
public interface IProviderSettings
{
	/// <summary>
	/// The signed-in user these settings belong to.
	/// </summary>
	string User { get; set; }

	CultureInfo SourceLanguage { get; set; }

	CultureInfo TargetLanguage { get; set; }

	/// <summary>
	/// The termbases the user chose; the first is the one the provider adds terms to.
	/// </summary>
	List<TermbaseEntry> Termbases { get; }

	/// <summary>
	/// Ids of termbases the user may no longer reach.
	/// </summary>
	List<string> RevokedTermbases { get; }

	/// <summary>
	/// The search kind a lookup uses when its caller names none.
	/// </summary>
	SearchType SearchMode { get; set; }

	FuzzySettings FuzzySettings { get; set; }

	bool EnableRecognitionTwoLetterTerms { get; set; }

	bool AllowOverlappingTerms { get; set; }

	/// <summary>
	/// Whether recognised terms that have no translation in the target language are shown.
	/// </summary>
	bool ShowWithNoAvailableTranslation { get; set; }

	/// <summary>
	/// True once the user has chosen at least one termbase.
	/// </summary>
	bool IsInitialized();
}

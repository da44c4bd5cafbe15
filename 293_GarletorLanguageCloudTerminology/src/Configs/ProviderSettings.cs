/*
 * A user's provider settings as a plain object with defaults: fuzzy search, the default fuzzy
 * thresholds, and terms shown even when they have no translation. Both lists start empty, so a new
 * instance is not initialized until a termbase is added.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs;

/// <summary>
/// The provider settings as they are kept for a user (see <see cref="Service.PersistenceService"/>).
/// </summary>
public class ProviderSettings : IProviderSettings
{
	public string User { get; set; }

	public CultureInfo SourceLanguage { get; set; }

	public CultureInfo TargetLanguage { get; set; }

	public List<TermbaseEntry> Termbases { get; set; } = new List<TermbaseEntry>();

	public List<string> RevokedTermbases { get; set; } = new List<string>();

	public SearchType SearchMode { get; set; } = SearchType.FUZZY;

	public FuzzySettings FuzzySettings { get; set; } = new FuzzySettings();

	public bool EnableRecognitionTwoLetterTerms { get; set; }

	public bool AllowOverlappingTerms { get; set; }

	public bool ShowWithNoAvailableTranslation { get; set; } = true;

	public bool IsInitialized()
	{
		// The public setter lets Termbases be null, and a null list counts the same as an empty
		// one.
		return Termbases != null && Termbases.Any();
	}
}

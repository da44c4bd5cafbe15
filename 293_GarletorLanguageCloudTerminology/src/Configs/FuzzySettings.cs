namespace Garletor.LanguageCloud.TerminologyProvider.Configs;

/// <summary>
/// How close a fuzzy lookup's terms must be: the words that may stand between a term's words (slop), the
/// lowest score a hit keeps, and the share of a term's trigrams that must match.
/// </summary>
public class FuzzySettings
{
	public int Slop { get; set; } = 1;

	public int MinimumScore { get; set; } = 70;

	public int Similarity { get; set; } = 70;
}

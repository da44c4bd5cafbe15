namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// Where a currency symbol stands beside its amount. The language resources' currency editor gives a format the
	/// list PreSeparator, Start for a symbol before its amount and Start, PreSeparator for one after it.
	/// </summary>
	public enum CurrencySymbolPosition
	{
		Prefix,
		Suffix,
		Start,
		PreSeparator
	}
}

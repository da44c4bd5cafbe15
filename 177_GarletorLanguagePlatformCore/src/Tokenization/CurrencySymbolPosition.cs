namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// Where a currency symbol stands beside its amount.
	/// </summary>
	public enum CurrencySymbolPosition
	{
		Prefix,
		Suffix
	}
}

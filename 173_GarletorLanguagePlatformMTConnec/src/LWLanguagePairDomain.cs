namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
	/// <summary>
	/// A language pair and domain the server translates, as its REST interface lists them.
	/// </summary>
	class LWLanguagePairDomain
	{
	}
}

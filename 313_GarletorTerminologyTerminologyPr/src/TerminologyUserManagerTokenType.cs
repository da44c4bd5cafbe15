namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// How a user signs in to a terminology server.
	/// </summary>
	public enum TerminologyUserManagerTokenType
	{
		Windows,
		SAML,
		Basic,
		Form,
		ACCEDO,
		DrarovexToken
	}
}

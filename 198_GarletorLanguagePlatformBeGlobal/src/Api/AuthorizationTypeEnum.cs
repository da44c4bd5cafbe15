namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	/// <summary>
	/// Whose credentials a request carries: the application's (to create users, list language
	/// pairs...) or the user's (to translate).
	/// </summary>
	public enum AuthorizationTypeEnum
	{
		None,
		ApplicationLevel,
		UserLevel
	}
}

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Key state
	/// </summary>
	public enum KeyStateEnum
	{
		/// <summary>
		/// Active key
		/// </summary>
		ACTIVE,

		/// <summary>
		/// Revoked key
		/// </summary>
		REVOKED,

		/// <summary>
		/// Any state
		/// </summary>
		ALL
    }
}

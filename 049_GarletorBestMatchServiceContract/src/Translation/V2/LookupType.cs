namespace Garletor.BestMatchService.Contracts.Translation.V2
{
	/// <summary>
	/// Defines the LookupType.
	/// </summary>
	public enum LookupType
	{
		/// <summary>
		/// Defines the NORMAL.
		/// </summary>
		NORMAL,
		/// <summary>
		/// Defines the FUZZY_TRY.
		/// </summary>
		FUZZY_TRY,

		/// <summary>
		/// Defines the FUZZY.
		/// </summary>
		FUZZY
	}
}

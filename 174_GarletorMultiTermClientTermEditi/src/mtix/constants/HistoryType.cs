namespace Garletor.MultiTerm.Client.TermEditing.mtix.constants
{
	/// <summary>
	/// Summary of HistoryType.
	/// </summary>
    public enum HistoryType
    {
		/// <summary>
		/// First member is zero, so default(HistoryType) is ORIGINATION.
		/// </summary>
		ORIGINATION,
		MODIFICATION
	}
}

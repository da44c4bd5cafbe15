namespace Garletor.MultiTerm.Studio.Common.Remoting
{
	/// <summary>
	/// Where a server's termbase keeps its entries: in the server's own database, or on another terminology source the
	/// server reaches for it (such a termbase can't be copied).
	/// </summary>
	public enum TerminologyType
	{
		Server,
		Remote
	}
}

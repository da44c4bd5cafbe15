namespace Garletor.Enterprise.Api.Connection
{
	/// <summary>
	/// A connection to a server of the platform (a translation memory server, a machine translation server);
	/// its callers use none of its members yet.
	/// </summary>
	public interface IAbstractServerConnection
	{
	}
}

namespace Garletor.Enterprise.Api.Connection
{
	/// <summary>
	/// A connection to the platform's server that keeps translation memories and their templates.
	/// </summary>
	public interface IServerConnection : IAbstractServerConnection
	{
	}
}

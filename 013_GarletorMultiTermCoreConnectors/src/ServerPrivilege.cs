/*
 * Integer access levels: LoggedOut is -1, then Unauthorized 0, NormalUser 1, SuperUser 2.
 */
namespace Garletor.MultiTerm.Core.Connectors
{
	public enum ServerPrivilege

	{
		LoggedOut = -1,
		Unauthorized,
		NormalUser,
		SuperUser,
	}
}

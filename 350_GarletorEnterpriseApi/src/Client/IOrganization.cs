namespace Garletor.Enterprise.Api.Client
{
	/// <summary>
	/// An organization (a resource group) on the server, which owns translation memories and templates; its
	/// callers use none of its members yet.
	/// </summary>
	public interface IOrganization
	{
	}
}

/*
 * Contract for checking, or asserting, that a caller holds a role.
 */
namespace Garletor.Core.Api.Security
{
	public interface ISecurityEntity
	{
		bool HasPermission(string role);

		void AssertPermission(string role);
	}
}

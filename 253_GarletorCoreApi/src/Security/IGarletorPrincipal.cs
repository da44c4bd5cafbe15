using System;
using System.Security.Permissions;
using System.Security.Principal;
using System.Xml.XPath;

namespace Garletor.Core.Api.Security
{
	/// <summary>
	/// The public interface for <see cref="Garletor.Core.Api.Security.IGarletorPrincipal"/>.
	/// </summary>
	public interface IGarletorPrincipal : IPrincipal
	{
		/// <summary>
		/// Determines if this principal is in a specific role based on the organization's GUID,
		/// the object type, role and the object's unique guid.
		/// </summary>
		/// <param name="organizationId">The organization's GUID where these permissions were defined.</param>
		/// <param name="objectType">The type of target object.</param>
		/// <param name="role">The security role.</param>
		/// <param name="objectId">The target object's GUID.</param>
		/// <returns></returns>
		bool IsInRole(Guid organizationId, string objectType, string role, Guid objectId);

		/// <summary>
		/// Determines if this principal is in a specific role based on the organization's GUID,
		/// the object type, and role.
		/// </summary>
		/// <param name="organizationId">The organization's GUID where these permissions were defined.</param>
		/// <param name="objectType">The type of target object.</param>
		/// <param name="role">The security role.</param>
		/// <returns></returns>
		bool IsInRole(Guid organizationId, string objectType, string role);

		/// <summary>
		/// Sets a new identity for this principal. The parameter conforms to IGarletorIdentity.
		/// </summary>
		/// <param name="identity">A new identity to use for this principal.</param>
		[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010013f795cf308f1cb7b368d9dec675d92d677449fe6849aca68a1400e21445c2d01e7e5994b9f2b01306a5208c750e9f7beedc3efac831f003f9a55b391048e7ad665a4c5a8efafc09b636db82394a47285ea8aef41109c693801d167945027381708f96533cc31fc4de1e12bfd440c6c06d0bd712629b1906336e69993bc084c0")]
		void SetNewIdentity(IGarletorIdentity identity);

		/// <summary>
		/// Retrieves a readonly <see cref="System.Xml.XPath.XPathNavigator"/> instance that contains the role based
		/// security information.
		/// </summary>
		XPathNavigator Roles { get; }
	}
}

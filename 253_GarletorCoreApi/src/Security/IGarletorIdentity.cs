using System;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Xml.Serialization;

namespace Garletor.Core.Api.Security
{
	/// <summary>
	/// Represents an Open Access extended IIdentity object.
	/// </summary>
	public interface IGarletorIdentity : IIdentity, IXmlSerializable
	{
		/// <summary>
		/// Gets a value indicating whether the user's authentication ticket
		/// has expired. This does not necessarily mean that their password has
		/// expired only that they are required to reauthenticate.
		/// </summary>
		bool PasswordExpired { get; }

		/// <summary>
		/// Gets the globally unique ID for this user.
		/// </summary>
		Guid Guid { get; }

		/// <summary>
		/// Gets the unique ID for this user.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Gets the instance that this identity belongs to.
		/// </summary>
		string Instance { get; }

		/// <summary>
		/// Gets the unique GUID for this user's locale. The locale defines what
		/// language/culture string to display if this user is required to view
		/// OpenAccess data.
		/// </summary>
		string Locale { get; }

		/// <summary>
		/// Gets the globally unique ID of the object that created this identity.
		/// Usually this is an organization but not always.
		/// If this principal was not created via a factory, it will be empty.
		/// </summary>
		Guid ParentGuid { get; }

		/// <summary>
		/// Gets the authentication ticket for this user.
		/// </summary>
		string Ticket { get; }

		/// <summary>
		/// The checksum of permissions for the associated IGarletorPrincipal.
		/// </summary>
		int PermissionsChecksum { get; set; }

		/// <summary>
		/// The timestamp of the last update to this Principal's permissions.
		/// </summary>
		long PermissionsTimestamp { get; set; }

		/// <summary>
		/// Generates an xml string for this identity.
		/// </summary>
		/// <returns>A fully self contained execution ticket.</returns>
		/// <exception cref="SecurityException">Thrown if this identity is not authenticated.</exception>
		[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010013f795cf308f1cb7b368d9dec675d92d677449fe6849aca68a1400e21445c2d01e7e5994b9f2b01306a5208c750e9f7beedc3efac831f003f9a55b391048e7ad665a4c5a8efafc09b636db82394a47285ea8aef41109c693801d167945027381708f96533cc31fc4de1e12bfd440c6c06d0bd712629b1906336e69993bc084c0")]
		string CreateExecutionTicket();

		/// <summary>
		/// Generates an xml string for this identity.
		/// </summary>
		/// <returns>A fully self contained execution ticket.</returns>
		string ToXml();
	}
}

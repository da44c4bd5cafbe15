/*
 * Contract whose GetUserInfo takes a user name and returns nothing; read-only properties expose
 * user details.
 */
using System;

namespace Garletor.Core.Api.Security
{
	public interface IUserInfoPlugIn
	{
		void GetUserInfo(string userName);
		Guid UniqueId { get; }
		int Id { get; }
		Guid ParentGuid { get; }
		string Locale { get; }
		int LCID { get; }
		string Name { get; }
		int PermissionsChecksum { get; }
		long PermissionsTimestamp { get; }
	}
}

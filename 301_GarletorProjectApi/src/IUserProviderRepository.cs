/*
 * Declares persistence of users keyed by user id, with get, list and remove operations and two
 * create-or-update overloads.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IUserProviderRepository
	{
		void RemoveUser(string userId);
		List<IUser> GetUsers();
		IUser GetUser(String userId);
		IUser CreateOrUpdateUser(string userId, string fullName);
		IUser CreateOrUpdateUser(IUser user);
	}
}

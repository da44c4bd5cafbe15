/*
 * Declares user management: lookup by id, create, delete, create or update, the list of users, a
 * settable current user, and creating and saving the current Windows user.
 */
using System;

namespace Garletor.ProjectApi
{
	public interface IUserProvider
	{
		IUser GetUserById(string userId);
		IUser CreateUser(string userId, String fullName);
		void DeleteUser(IUser user);

		IUser[] Users { get; }
		IUser CurrentUser { get; set; }
		IUser CreateOrUpdateUser(IUser user);
		IUser CreateCurrentWindowsUser();
		void SaveCurrentWindowsUser();
	}
}

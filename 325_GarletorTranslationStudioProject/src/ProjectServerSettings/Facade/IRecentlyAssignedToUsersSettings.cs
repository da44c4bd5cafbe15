/*
 * Contract exposing names of recently assigned users and adding users, which are passed in by
 * their ids.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	public interface IRecentlyAssignedToUsersSettings
	{
		IEnumerable<string> RecentlyAssignedToUsersNames { get; }

		void AddUsers(IEnumerable<string> usersIds);
	}
}

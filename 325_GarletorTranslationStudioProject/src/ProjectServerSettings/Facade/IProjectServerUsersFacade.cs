/*
 * Contract for asynchronously fetching all users, as UserDetails items, from a project server.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	public interface IProjectServerUsersFacade
	{
		Task<IEnumerable<UserDetails>> GetAllUsers();
	}
}

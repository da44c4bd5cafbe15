/*
 * GetAllUsers returns an already completed task with no users and contacts no server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    internal class NullProjectServerUsersFacade : IProjectServerUsersFacade
    {
        public Task<IEnumerable<UserDetails>> GetAllUsers()
        {
            return Task.FromResult(Enumerable.Empty<UserDetails>());
        }
    }
}

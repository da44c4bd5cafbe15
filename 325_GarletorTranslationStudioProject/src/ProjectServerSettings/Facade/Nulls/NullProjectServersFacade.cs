/*
 * Lists no servers, returns an empty location from the browse method and shows no dialogs, yet
 * reports that browsing is possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    internal class NullProjectServersFacade : IProjectServersFacade
    {
        public Task<IEnumerable<Uri>> GetAllServers()
        {
            return Task.FromResult(Enumerable.Empty<Uri>());
        }

        public string ShowBrowserServerLocation(Uri serverUrl, string givenPath)
        {
            return string.Empty;
        }

        public void ShowManageServersDialog()
        {
        }

        public void ShowServerLogonDialog(Uri serverUrl)
        {
        }

        /// <summary>
        /// Callers that check this will go on to browse and get the empty string from
        /// ShowBrowserServerLocation.
        /// </summary>
        public bool CanBrowseForLocation(Uri serverUrl)
        {
            return true;
        }
    }
}

/*
 * Contract for listing known server addresses asynchronously, showing the server management
 * dialog, browsing for a location on a server, and checking whether browsing is possible.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	public interface IProjectServersFacade
	{
		Task<IEnumerable<Uri>> GetAllServers();

		void ShowManageServersDialog();
		string ShowBrowserServerLocation(Uri serverUrl, string givenPath);
		bool CanBrowseForLocation(Uri serverUrl);
	}
}

/*
 * State shared across the open-server-project wizard pages. It holds the server URI, the chosen
 * ServerProject, the local client location, the running open operation, settings, and the projects
 * service used for queries. ServerConnectionService is get-only, so pages cannot replace it.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	public interface IOpenServerProjectWizardData : IWizardData
	{
		System.Uri ServerUri { get; set; }

		ServerProject ServerProject { get; set; }	

		string ClientLocation { get; set; }

		IOpenServerProjectOperation Operation { get; set; }

		IServerConnectionService ServerConnectionService { get; }

		ISettingsGroup Settings { get; set; }

		IGroupShareProjectsService GsProjectsService { get; set; }
	}
}

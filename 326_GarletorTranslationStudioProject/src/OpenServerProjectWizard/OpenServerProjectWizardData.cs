/*
 * Holds the state shared across the steps of the open-server-project wizard: the server address,
 * the chosen server project, the local client location, the open operation, a settings group and
 * the GsProjectsService. Only ServerConnectionService is fixed at construction; every other
 * property is read and written freely by whichever step needs it.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	public class OpenServerProjectWizardData : AbstractWizardData, IOpenServerProjectWizardData, IWizardData
	{
		public OpenServerProjectWizardData(IServerConnectionService serverConnectionService)
		{
			ServerConnectionService = serverConnectionService;
		}

		public Uri ServerUri { get; set; }

		public ServerProject ServerProject { get; set; }

		public string ClientLocation { get; set; }

		public IOpenServerProjectOperation Operation { get; set; }

		public IServerConnectionService ServerConnectionService { get; }

		public ISettingsGroup Settings { get; set; }

		public IGroupShareProjectsService GsProjectsService { get; set; }
	}
}

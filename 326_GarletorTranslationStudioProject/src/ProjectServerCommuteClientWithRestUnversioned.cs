/*
 * Adapts a project server REST client, created without a version check, to the commute client
 * interface, here to read a language file's version history.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	using System;
	using System.Linq;
	using Model;
	using GARLETOR.ApiClientSDK.GS.Models;
	using Garletor.ProjectApi.Server;
	using Desktop.Platform.ServerConnectionPlugin;
	using Desktop.Platform.ServerConnectionPlugin.ProjectServer;
	using ProjectApi.Server.Model;
	using ProjectApi.Server.Model.CustomAttributes;
	using ProjectApi.Server.Model.ProjectTemplates;
	using Converters;

	internal partial class ProjectServerCommuteClientWithRestUnversioned: ICommuteClient
    {
	    public ProjectServerCommuteClientWithRestUnversioned(Uri serverUri, IProjectServerClientFactory serverClientFactory)
        {
	        ProjectServerRestClient = serverClientFactory.CreateProjectServerRestClientWithNoVerisonCheck(serverUri.AbsoluteUri);
        }

		public IProjectServerRestClient ProjectServerRestClient { get; private set; }

        public LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId, bool includePendingChenckinFiles = false)
        {
			// Versions are requested by the file id's string form and converted to project server
			// model objects; when pending check-ins are excluded, a null conversion result stays
			// null through the null-conditional call.
			var restResults = ProjectServerRestClient.GetFileVersions(languageFileId.ToString());
			var converted = GSModelToProjectServerModelConverter.GetModelLanguageFileVersions(restResults);

			if (!includePendingChenckinFiles)
			{
				return converted?.Where(fv => !fv.PendingCheckIn).ToArray();
			}

			return converted;
        }
    }
}

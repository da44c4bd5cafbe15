/*
 * Asynchronous queries against a given server URI. One lists organizations as ResourceGroup
 * arrays, and the other lists ServerProjects matching the filter options. Both take a
 * CancellationToken so callers can abort the request.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services
{
	public interface IGroupShareProjectsService
	{
		Task<ResourceGroup[]> GetOrganizations(Uri server, CancellationToken cancellationToken);
		Task<ServerProject[]> GetServerProjects(Uri server, ProjectBrowserFilterOptions options, CancellationToken cancellationToken);
	}
}

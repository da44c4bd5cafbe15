/*
 * Serves the list of project templates over HTTP after the Ensure checks. Before calling the
 * service, it makes sure a concrete ProjectService has its Application set, fetching an
 * IApplication from the Web API dependency resolver whenever the property is still null. Errors
 * are logged with the method name and rethrown.
 */
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Helpers;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Services;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Cors;

namespace Garletor.Community.Studio.Project.Automation.Service.Controllers
{
	[EnableCors(origins: "*", headers: "*", methods: "*")]
	public class ProjectController : ApiController
	{
		private readonly IProjectService _projectService;
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public ProjectController()
		{
		}

		public ProjectController(IProjectService projectService)
		{
			_logger.Info("The non parameterless ProjectController constructor was triggered");
			_projectService = projectService;
		}

		[Route("project/templates")]
		public IEnumerable<ProjectTemplateInfo> GetTemplates()
		{
			_logger.Info("ProjectController.cs GetTemplates() method was triggered");
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			try
			{
				// The pattern match applies only to the concrete ProjectService, so any other
				// IProjectService goes straight to GetProjectTemplates. If the resolver returns
				// nothing or an object that is not an IApplication, the as-cast leaves Application
				// null, and the lookup is tried again on the next call.
				if (_projectService is ProjectService projectService && projectService.Application == null)
				{
					_logger.Info("Getting service of type Application");
					projectService.Application = Configuration.DependencyResolver.GetService(typeof(IApplication)) as IApplication;
				}
				return _projectService.GetProjectTemplates();
			}
			catch (Exception ex)
			{
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}
	}
}

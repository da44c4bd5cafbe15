/*
 * Reads and saves settings and lists languages over HTTP through ISettingsService. Every action
 * runs the Ensure checks first and then makes a single call to the service. Any exception is
 * logged with the method name and rethrown unchanged.
 */
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Helpers;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Cors;

namespace Garletor.Community.Studio.Project.Automation.Service.Controllers
{
	[EnableCors(origins: "*", headers: "*", methods: "*")]
	public class SettingsController : ApiController
	{
		private readonly ISettingsService _settingsService;
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public SettingsController(ISettingsService settingsService)
		{
			_settingsService = settingsService;
		}

		/// <summary>
		/// Get and Post share the "settings" route; Web API chooses between them by HTTP verb,
		/// which it infers from the method-name prefixes.
		/// </summary>
		[Route("settings")]
		public Settings Get()
		{
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			try
			{
				return _settingsService.GetSettings();
			}
			catch (Exception ex)
			{
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}

		[Route("settings")]
		public void Post([FromBody]Settings settings)
		{
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			try
			{
				// The settings object is passed on exactly as bound, so an empty body reaches the
				// service as null.
				_settingsService.SaveSettings(settings);
			}
			catch (Exception ex)
			{
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}

		[Route("languages")]
		public List<LanguageInfo> GetLanguages()
		{
			Ensure.IsValidRoamingFolder();
			Ensure.IsValidStudioVersion();
			try
			{
				return _settingsService.GetLanguages();
			}
			catch (Exception ex)
			{
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}
	}
}

/*
 * Produces the settings used across the service by loading the persisted copy and using defaults
 * when nothing is stored or no template is set. Every call replaces the stored analyse count with
 * the throttle service's count for the last hour. The chosen template's Id must still be among the
 * available templates; if it is not, the default template is put in its place and the settings are
 * saved. Because that check lists templates, each GetSettings call walks every projects provider.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Core.Globalization;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class SettingsService : ISettingsService
	{
		private readonly IProjectService projectService;
		private readonly IPersistance persistance;
		private readonly IThrottleService throttleService;

		public SettingsService(IProjectService projectService, IPersistance persistance, ILocation location, IThrottleService throttleService)
		{
			this.projectService = projectService;
			this.persistance = persistance;
			this.throttleService = throttleService;
		}

		public Settings GetSettings()
		{
			var settings = persistance.Load();

			if (settings == null)
			{
				settings = GetDefaultSettings();
			}

			if (settings.ProjectTemplate == null)
			{
				settings = GetDefaultSettings();
			}

			// Whatever count was saved is ignored; the value always comes from the throttle
			// service.
			settings.AnalyseCount = throttleService.GetLastHourAnalyseCount();

			EnsureValidSettings(settings);

			return settings;
		}

		private void EnsureValidSettings(Settings settings)
		{
			// Templates are matched by Id only, so a renamed template with the same Id is still
			// accepted.
			if (projectService.GetProjectTemplates().Any(x => x.Id == settings.ProjectTemplate.Id))
			{
				// all seems good, relax
				return;
			}

			settings.ProjectTemplate = projectService.GetDefaultProjectTemplate();
			// Writing back here keeps the replaced template for later loads, instead of repeating
			// this check with the old Id.
			SaveSettings(settings);
		}

		public List<LanguageInfo> GetLanguages()
		{
			// Returns every known language sorted by display name, mapped to LanguageInfo.
			return
				Mapper.Map<List<LanguageInfo>>(
					Language.GetAllLanguages()
						.OrderBy(x => x.DisplayName).ToList());
		}

		private Settings GetDefaultSettings()
		{
			var settings = new Settings();
			var projectTemplate = projectService.GetDefaultProjectTemplate();

			if (projectTemplate == null || projectTemplate.Name.ToLower() != "default")
			{
				settings.IsAdvanced = true;
			}
			settings.ExcludeSpaces = false;
			// Default of 55, which the analysis report passes to the statistics service as the
			// line limit.
			settings.LineCount = 55;
			settings.ProjectTemplate = projectTemplate;
			settings.TranslationMemories = new List<TranslationMemoryInfo>();
			settings.SelectedDisplayOption = "Number";
			settings.SelectedUnitsOption = "Word";
			settings.IsAdvanced = false;
			return settings;
		}

		public void SaveSettings(Settings settings)
		{
			persistance.Save(settings);
		}
	}
}

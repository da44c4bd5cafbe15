/*
 * Copies TQE settings from a BFF project settings model into the local project's
 * TqeProjectSettings group. MapProjectSettings reads the source TqeSettings and returns early when
 * it is absent. Otherwise it writes two values: a list of colour categories for each provider, and
 * a lock-criteria dictionary. Any exception is logged as an error rather than thrown, so a failure
 * leaves the target settings unchanged from that point on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
// BFF Swagger V2.0 & Swagger Core dll
using Garletor.ApiClientSdk.StudioBFF.Models; //core dll
// SDLPM API
using Garletor.ProjectApi;
// TQE Setting format
using Garletor.TranslationStudio.Common.TQE;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
	public class TqeSettingsMapper:IProjectSettingsMapper
	{
		private readonly IProject _project;
		private readonly Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings _projectSettings;
		private readonly ILogger _log;

		public TqeSettingsMapper(IProject project, Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings, ILogger log)
		{
			_project = project;
			_projectSettings = projectSettings;
			_log = log;
		}

		public void MapProjectSettings()
		{
			try
			{
				var tqeSettings = _projectSettings?.TqeSettings;
				//defensive null check - not returned in cloudproject
				if (tqeSettings == null) return;

				var tqeProjectSettings = _project.Settings.GetSettingsGroup<TqeProjectSettings>();
			    // Systems is assigned before Locked, so an exception inside MapSytems skips the
			    // Locked assignment and goes straight to the error log.
			    tqeProjectSettings.Systems.Value = MapSytems(tqeSettings);
			    tqeProjectSettings.Locked.Value = MapLockCriteria(tqeSettings);
			}
			catch (Exception e)
			{
				_log.LogError(e, @"Failed to map TQE settings");
			}
		}

		private Dictionary<string, bool> MapLockCriteria(Garletor.ApiClientSdk.StudioBFF.Models.TqeSettings tqeSettings)
		{
			try
			{
				// A null Locked collection makes Select throw, and the catch below turns that into
				// an empty dictionary. This means Locked is then cleared rather than left as it
				// was.
				return tqeSettings.Locked.Select(kvpIn =>
					new KeyValuePair<string, bool>(kvpIn.Key, kvpIn.Value)).ToDictionary(kvpOut => kvpOut.Key, kvpOut => kvpOut.Value);
			}
			catch (Exception e)
			{
				_log.LogWarning(e, @"Failed to map locking criteria");
				return new Dictionary<string, bool>();
			}
		}

		private static Dictionary<string, ObservableList<ColorCategory>> MapSytems(
			Garletor.ApiClientSdk.StudioBFF.Models.TqeSettings tqeSettings)
		{
			var providerDictionary = new Dictionary<string, ObservableList<ColorCategory>>();

			// A null Providers map yields an empty dictionary, which still replaces the existing
			// Systems value.
			if (tqeSettings.Providers == null) return providerDictionary;

			foreach (var providerKvp in tqeSettings.Providers)
			{
				var colorCategoryList = new List<ColorCategory>();
				// A null label list for a provider throws here. This method does not catch it, so
				// the outer catch in MapProjectSettings logs it.
				foreach (ColorLabel colorLabel in providerKvp.Value)
				{
					// Fields are copied one to one, so a provider with three labels yields three
					// categories in the same order.
					var colorCategory = new ColorCategory
					{
						ColorHex = colorLabel.ColorHex,
						Label = colorLabel.Label,
						MinValue = colorLabel.MinValue,
						MaxValue = colorLabel.MaxValue
					};
					colorCategoryList.Add(colorCategory);
				}
				//use custom list that is able to call PropertiesChanged on add and remove.  This gives a method to propagate this setting
				providerDictionary.Add(providerKvp.Key, new ObservableList<ColorCategory>(colorCategoryList));
			}

			return providerDictionary;
		}
	}
}

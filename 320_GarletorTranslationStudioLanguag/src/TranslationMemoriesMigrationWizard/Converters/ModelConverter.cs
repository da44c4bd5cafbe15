using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Converters
{
	/// <summary>
	/// Turns a row of the cloud page into the settings of the cloud memory to create, and those settings into the
	/// cloud's translation memory model.
	/// </summary>
	public static class ModelConverter
	{
		public static ICloudTmSettings ToCloudTmConfiguration(CloudTranslationMemoryGridViewModel viewModel)
		{
			return new CloudTmConfiguration
			{
				Name = viewModel.Name,
				Description = viewModel.Description,
				Copyright = viewModel.Copyright,
				Location = viewModel.LocationViewModel.SelectedLocation?.Id,
				FieldTemplate = viewModel.FieldTemplateViewModel.SelectedFieldTemplate?.Id,
				LanguageResourceRules = viewModel.RulesViewModel.SelectedLanguageProcessingRule?.Id,
				ImportSettings = viewModel.ImportSettings,
				FileBasedTmSources = viewModel.IncludedLocalTms.Select(tm => tm.FileBasedTmSource).ToList()
			};
		}

		/// <summary>
		/// The memory gets a language direction for each language pair of its local memories (culture names in lower
		/// case, as the import sends them), and the recognizers and word count flags of its import settings.
		/// </summary>
		public static TranslationMemoryModel ToTranslationMemory(ICloudTmSettings settings)
		{
			var directions = (settings.FileBasedTmSources ?? new List<IFileBasedTmSource>())
				.SelectMany(source => source.LanguagePairs)
				.Select(pair => new { Source = pair.SourceCultureName.ToLower(), Target = pair.TargetCultureName.ToLower() })
				.Distinct()
				.Select(pair => new LanguageDirection { Source = pair.Source, Target = pair.Target })
				.ToList();
			var model = new TranslationMemoryModel
			{
				Name = settings.Name,
				Description = settings.Description,
				Copyright = settings.Copyright,
				Location = settings.Location,
				FieldTemplateId = settings.FieldTemplate,
				LanguageResourceTemplateId = settings.LanguageResourceRules,
				LanguageDirections = directions
			};
			if (settings.ImportSettings != null)
			{
				// Both enumerations give each recognizer the same bit.
				model.Recognizers = (RecognizersOption)(int)settings.ImportSettings.Recognizers;
				model.WordCountFlags = settings.ImportSettings.WordCountFlags.ToString();
			}
			return model;
		}
	}
}

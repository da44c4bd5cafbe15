/*
 * Wizard data for translation memory migration. The migration state, API client builder, and path
 * and directory wrappers are read-only. Locations, field templates and language processing rules
 * are settable, so later wizard steps can fill them in.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard
{
	public interface ITranslationMemoryMigrationWizardData : IWizardData
	{
		ITranslationMemoryMigration TranslationMemoryMigration { get; }
		IApiClientBuilder ApiClientBuilder { get; }
		IPath PathWrapper { get; }
		IDirectory DirectoryWrapper { get; }
		/// <summary>
		/// Has the same tuple shape as the termbase migration's Locations: Item1 is the observable
		/// list and Item2 the folders response.
		/// </summary>
		Tuple<ObservableCollection<Location>, FoldersModelResponse> Locations { get; set; }
		List<FieldTemplate> FieldTemplates { get; set; }
		List<LanguageProcessingRule> Rules { get; set; }
	}
}

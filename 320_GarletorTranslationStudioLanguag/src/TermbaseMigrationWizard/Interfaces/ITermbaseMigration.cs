/*
 * Holds termbase migration state: cloud grid rows, cloud termbase data, local sources, a path
 * wrapper and the available locations.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ITermbaseMigration
	{
		ObservableCollection<CloudTermbaseGridViewModel> CloudTermbases { get; set; }
		List<CloudTermbaseData> CloudTermbaseData { get; set; }
		/// <summary>
		/// Item1 holds the observable locations and Item2 the folders response, and setting the
		/// tuple replaces both together.
		/// </summary>
		Tuple<ObservableCollection<Location>, FoldersModelResponse> Locations { get; set; }
		IPath PathWrapper { get; }
		List<ILocalTermbaseSource> LocalSourceFiles { get; }
	}
}

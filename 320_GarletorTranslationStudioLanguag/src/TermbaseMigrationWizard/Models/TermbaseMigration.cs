/*
 * Holds the migration state that the wizard's steps share: the available locations paired with the
 * folder response, the cloud termbase grid rows, the per-termbase cloud settings and the chosen
 * local sources.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	using LanguageCloud.TermbaseMigrationWizard.Interfaces;

	using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
	using Garletor.Platform.Interfaces.SystemIO;
	using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
	using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels;

	public class TermbaseMigration : ITermbaseMigration
	{
		public Tuple<ObservableCollection<Location>, FoldersModelResponse> Locations { get; set; }

		public IPath PathWrapper { get; internal set; }

		public ObservableCollection<CloudTermbaseGridViewModel> CloudTermbases { get; set; } =
			new ObservableCollection<CloudTermbaseGridViewModel>();

		public List<CloudTermbaseData> CloudTermbaseData { get; set; } = new List<CloudTermbaseData>();

		/// <summary>
		/// Get-only, so the list instance is fixed for the object's life and callers change its
		/// contents in place; all three collections start empty, never null.
		/// </summary>
		public List<ILocalTermbaseSource> LocalSourceFiles { get; } =
			new List<ILocalTermbaseSource>();
	}
}

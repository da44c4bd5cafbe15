/*
 * First page of the termbase migration wizard. GetControl lazily builds the local termbases view
 * model over three parts: a source provider bound to the wizard's shared migration data, a
 * multi-file picker and a remembered start folder. Next is allowed only when that view model
 * validates.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.LocalTermbases
{
	/// <summary>
	/// Wizard page where the user picks the local termbase files to migrate.
	/// </summary>
	internal class LocalTermbaseWizardPage : AbstractInternalWizardPage<ITermbaseMigrationWizardData>
	{
		/// <summary>
		/// Settings group id given to the location retriever, together with the default termbases
		/// folder.
		/// </summary>
		private const string SettingsGroupId = "TermbaseMigrationWizardData";
		private LocalTermbasesViewModel _viewModel;
		private LocalTermbasesView _view;

		public override IWizardControl GetControl()
		{
			if (_view == null)
			{
				_viewModel = new LocalTermbasesViewModel(
					new LocalTermbaseSourceProvider(Site.Data.TermbaseMigration, new LocalTermbaseProvider(new LocalTermbaseReader())),
					new MultiplePathsSelector(),
					new LocationSettingsRetriever(SettingsGroupId, CommonPaths.DefaultTermbasesLocation, Site.Data.PathWrapper, Site.Data.DirectoryWrapper,
						GlobalServices.Context.GetService<IUserSettingsService>(), true));
				_view = new LocalTermbasesView { DataContext = _viewModel };
			}

			return _view;
		}

		public override void OnShow(bool first, bool back)
		{
		}

		/// <summary>
		/// The wizard cannot finish from this page, so the user must move to a later page to
		/// finish.
		/// </summary>
		public override bool CanFinish => false;

		public override bool OnNext()
		{
			// Validate runs the checks, and HasErrors also catches errors already recorded, such
			// as those set when files were added.
			return _viewModel.Validate() && !_viewModel.HasErrors;
		}

		public override void Dispose()
		{
			// Cleared so that a later GetControl builds them again.
			_viewModel = null;
			_view = null;
		}
	}
}

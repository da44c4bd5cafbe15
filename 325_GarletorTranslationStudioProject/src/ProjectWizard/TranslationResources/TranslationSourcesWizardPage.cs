using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.TranslationResources
{
	/// <summary>
	/// The new project wizard's translation memories page: the translation providers of all the language pairs of the
	/// project the first page made, in 318's translation memories control (made anew when the first page makes the
	/// project anew), whose changes go into the project's cascade, which the preparation saves. Leaving the page checks
	/// the cascade as the control's UI strategy rules.
	/// </summary>
	public class TranslationSourcesWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly TranslationMemoriesControl _control = new TranslationMemoriesControl();
		private IProject _project;

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_project == Site.Data.Project)
			{
				return;
			}
			_project = Site.Data.Project;
			_control.ProjectProvidersObject = new ProjectProvidersObject
			{
				ProjectConfiguration = _project,
				MultiLanguage = true,
				EventAggregator = StudioPluginManager.Resolve<IEventAggregator>(),
				TranslationProviderService = StudioPluginManager.Resolve<ITranslationProviderService>(),
				TranslationProviderCache = Site.Data.TranslationProviderCache,
				TranslationMemoryManagementService = StudioPluginManager.Resolve<ITranslationMemoryManagementService>()
			};
		}

		public override bool OnNext()
		{
			return _control.UiStrategy.ValidateTranslationMemorySettings();
		}

		public override bool OnFinish()
		{
			return _control.UiStrategy.ValidateTranslationMemorySettings();
		}

		public override void Dispose()
		{
			_control.Dispose();
		}
	}
}

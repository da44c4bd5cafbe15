using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Base of the actions that import the active alignment session's aligned pairs into a translation memory: straight
	/// into the session's memory, or through the memory import wizard (memory, language direction and import options),
	/// in a background job. Enabled while the condition holds.
	/// </summary>
	internal abstract class AbstractTranslationMemoryImportAction : AbstractAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly ICondition _condition;

		protected AbstractTranslationMemoryImportAction(IStudioWindow studioWindow, IAlignmentEditorService alignmentEditorService,
			IMessageService messageService, IJobService jobService, ICondition condition)
		{
			_studioWindow = studioWindow;
			_alignmentEditorService = alignmentEditorService;
			_messageService = messageService;
			_jobService = jobService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		/// <summary>
		/// Imports into the session's memory, in the language direction of the session's languages, with the default
		/// import settings; a memory without that direction says so.
		/// </summary>
		protected void DefaultTranslationMemoryImport()
		{
			IAlignmentSession session = _alignmentEditorService.ActiveAlignmentSession;
			ITranslationMemoryLanguageDirection languageDirection =
				session.TranslationMemory.GetLanguageDirection(new LanguagePair(session.SourceLanguage, session.TargetLanguage));
			if (languageDirection == null)
			{
				_messageService.ShowError(StringResources.AlignmentDocumentsWizard_NoTMLanguageDirectionSelected);
				return;
			}
			_jobService.ScheduleJob(new ImportAlignmentsInTranslationMemoryJobRequest(session, languageDirection, new ImportSettings(), _alignmentEditorService));
		}

		/// <summary>
		/// Shows the memory import wizard, starting from the session's memory when it has one, and imports with the
		/// memory, direction and options the user chose.
		/// </summary>
		protected void AdvancedTranslationMemoryImport()
		{
			IAlignmentSession session = _alignmentEditorService.ActiveAlignmentSession;
			var data = new TranslationMemoryImportWizardData { ImportSettings = new ImportSettings() };
			if (session.TranslationMemory != null)
			{
				data.SetTranslationMemory(session.TranslationMemory);
			}

			var builder = new WizardBuilder<TranslationMemoryImportWizardData>();
			builder.BuildWizardScreen(new WizardSettings { Width = 980, Height = 600, MinWidth = 650, MinHeight = 550 })
				.AddPage(new WizardPageReference<TranslationMemoryImportWizardData, TranslationMemoryWizardPage>(
					"AlignmentEditorView_TranslationMemoryImportWizard_AddCreateTMPage",
					StringResources.TranslationMemoryWizardPage_Name,
					StringResources.TranslationMemoryWizardPage_Description,
					ImageResources.AlignmentIcon,
					"Step_1_Select_TM_for_Alignment"))
				.AddPage(new WizardPageReference<TranslationMemoryImportWizardData, LanguageDirectionWizardPage>(
					"AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage",
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Name,
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Description,
					ImageResources.AlignmentIcon,
					"OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"))
				.AddPage(new WizardPageReference<TranslationMemoryImportWizardData, AlignmentImportOptionsWizardPage>(
					"AlignmentEditorView_TranslationMemoryImportWizard_AlignmentImportOptionsPage",
					StringResources.AlignmentImportOptionsWizardPage_Name,
					StringResources.AlignmentImportOptionsWizardPage_Description,
					ImageResources.AlignmentIcon,
					"Setting_AlignmentandTMImport_Options"));

			using (var wizard = builder.BuildWizard("AlignmentEditorView_TranslationMemoryImportWizard",
				StringResources.TranslationMemoryImportWizard_Title, data, null))
			{
				if (wizard.ShowDialog(_studioWindow.NativeWindow).Equals(WizardDialogResult.Ok))
				{
					_jobService.ScheduleJob(new ImportAlignmentsInTranslationMemoryJobRequest(session,
						wizard.Data.TmLanguageDirection.LanguageDirection, wizard.Data.ImportSettings, _alignmentEditorService));
				}
			}
		}
	}
}

/*
 * Builds the new-project wizard as an ordered sequence of pages that all work on one shared
 * IProjectWizardData instance. If the license's domain execution check has failed, it shows an
 * error and builds nothing. Otherwise the pages are added in this order: one-step, general,
 * translation sources and termbases; then up to two pages gated by license flags; then batch
 * tasks, summary and final preparation. The finished wizard is produced by BuildWizard, which
 * receives the caller's data object, so later pages see what earlier pages wrote into it.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Pages;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary.Page;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.PerfectMatch;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Termbases;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.TranslationResources;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	/// <summary>
	/// Creates the wizard on each call; the only state it holds is the message service used to
	/// report a license failure.
	/// </summary>
	public class LocalProjectWizardBuilder : ILocalProjectWizardBuilder
	{
		private readonly IMessageService _messageService;

		public LocalProjectWizardBuilder(IMessageService messageService)
		{
			_messageService = messageService;
		}

		/// <summary>
		/// Returns null after showing an error when HasDomainExecutionLicenceCheckFailed is set, so
		/// callers must handle a null wizard; otherwise it returns a wizard over projectWizardData.
		/// </summary>
		public Desktop.Platform.Wizard.IWizard<IProjectWizardData> Build(IStudioLicense studioLicense, IProjectWizardData projectWizardData)
		{
			if (studioLicense.HasDomainExecutionLicenceCheckFailed)
			{
				_messageService.ShowError(StringResources.ErrorProfessionalLicenseRequired);
				return null;
			}

			// The window opens at 1000 by 700 and can be resized down to no less than 800 by 600.
			var wizardSettings = new WizardSettings
			{
				Width = 1000,
				Height = 700,
				MinWidth = 800,
				MinHeight = 600,
				WizardIcon = ImageResources.NewProjectAction_Icon.ToImageSource()
			};

			var builder = new WizardBuilder<IProjectWizardData>();
			// Pages are added in the order of these calls. Each reference carries a page id, a
			// display name, a description, the shared icon and a further identifier string.
			builder.BuildWizardScreenWithProgressHeader(wizardSettings, true)
				.AddPage(new WizardPageReference<IProjectWizardData, OneStepWizardPage>("ProjectWizard_OneStep",
					StringResources.OneStepProjectWizard_OneStepPage_Name,
					StringResources.OneStepProjectWizard_OneStepPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_OneStep"))
				.AddPage(new WizardPageReference<IProjectWizardData, ProjectGeneralWizardPage>("ProjectWizard_ProjectGeneralPage",
					StringResources.ProjectWizard_ProjectGeneralPage_Name,
					StringResources.ProjectWizard_ProjectGeneralPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Project_General"));
			// This statement calls AddPage on the builder again rather than continuing the earlier
			// chain; the pages still follow the two added above.
			builder.AddPage(new WizardPageReference<IProjectWizardData, TranslationSourcesWizardPage>("ProjectWizard_TranslationSourcesPage",
					StringResources.ProjectWizard_TranslationSourcesPage_Name,
					StringResources.ProjectWizard_TranslationSourcesPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Translation_Memories"))
				.AddPage(new WizardPageReference<IProjectWizardData, ProjectTermbasesWizardPage>("ProjectWizard_TermbasesPage",
					StringResources.ProjectWizard_TermbasesPage_Name,
					StringResources.ProjectWizard_TermbasesPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Termbases"))
				;

			// dynamiclly add pages for one step project sharing
			if (LicenseUtils.AllowPublishProject)
			{
				// The assignments page is added only when AllowPublishProject is true. With both
				// optional pages present the wizard has 9 pages; with neither it has 7.
				builder.AddPage(new WizardPageReference<IProjectWizardData, OneStepGroupShareWizardPage>("ProjectWizard_ProjectAssignmentsPage",
					StringResources.ProjectWizard_ProjectAssignmentsPage_Name,
					StringResources.ProjectWizard_ProjectAssignmentsPage_Description,
					ImageResources.NewProjectAction_Icon, "Planning_Assignments_Settings"));
			}

			// dynamiclly add pages for Perfect Match plugin
			if (LicenseUtils.AllowPerfectMatch)
			{
				// The bilingual files page is added only when AllowPerfectMatch is true, and it
				// comes after the assignments page when both are included.
				builder
					.AddPage(new WizardPageReference<IProjectWizardData, ProjectBilingualFilesWizardPage>("ProjectWizard_ProjectBilingualFilesPage",
					StringResources.ProjectWizard_ProjectBilingualFilesPage_Name,
					StringResources.ProjectWizard_ProjectBilingualFilesPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Project_Bilingual_Files"));
			}

			// These three pages are always added last, whichever optional pages came before them,
			// so the summary and preparation steps stay at the end.
			builder.AddPage(new WizardPageReference<IProjectWizardData, BatchTaskWizardPage>("ProjectWizard_BatchTaskPage",
					StringResources.ProjectWizard_BatchTaskPage_Name,
					StringResources.ProjectWizard_BatchTaskPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_BatchTask"))
			.AddPage(new WizardPageReference<IProjectWizardData, ProjectSummaryWizardPage>("ProjectWizard_SummaryPage",
					StringResources.ProjectWizard_SummaryPage_Name,
					StringResources.ProjectWizard_SummaryPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Project_Summary"))
			.AddPage(new WizardPageReference<IProjectWizardData, PrepareProjectJobWizardPage>("ProjectWizard_FinalPage",
					StringResources.ProjectWizard_FinalPage_Name,
					StringResources.ProjectWizard_FinalPage_Description,
					ImageResources.NewProjectAction_Icon, "New_Project_Wizard_Preparing_Project"));
			// nameof gives the fixed name "ProjectWizard"; projectWizardData is the object the
			// pages share.
			return builder.BuildWizard(nameof(ProjectWizard), null, projectWizardData, null);
		}
	}
}

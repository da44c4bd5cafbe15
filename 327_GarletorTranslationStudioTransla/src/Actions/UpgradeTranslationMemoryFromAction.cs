/*
 * An action shown and enabled only for a selected file-based memory whose ReindexRequired flag is
 * set. UpdateAction narrows the state the base class gives it, and Execute checks the flag again.
 * Execute then runs a one-job automation wizard modally, with a log writer shared by the job and
 * the wizard. After the wizard closes, it refreshes the memory and recomputes the action's state.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	/// <summary>
	/// Upgrades the file-based memory selected in the manager's explorer, offered while its units were indexed with
	/// other settings than it has now: 318's memory automation wizard runs the upgrade job on it (logged beside the
	/// memory's file, <c>NAME.upgrade.log</c>), and the manager reads the memory again afterwards.
	/// </summary>
	internal class UpgradeTranslationMemoryFromAction : AbstractSelectedManagementObjectAction<IFileBasedTranslationMemoryManagementObject>
	{
		private readonly IWizardBuilder _wizardBuilder;
		private readonly IEventAggregator _eventAggregator;

		public UpgradeTranslationMemoryFromAction(IStudioWindow studioWindow, IWizardBuilder wizardBuilder, IEventAggregator eventAggregator,
			ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
			_wizardBuilder = wizardBuilder;
			_eventAggregator = eventAggregator;
		}

		protected override void UpdateAction()
		{
			base.UpdateAction();
			if (Enabled)
			{
				// This only narrows when the base class has already enabled the action. Setting
				// Available and Enabled to the same value hides the command for a memory that
				// needs no reindex, instead of just greying it out.
				Available = Enabled = RequiresUpgrade(SelectedManagementObject);
			}
		}

		/// <summary>
		/// True when the memory's units must be indexed again.
		/// </summary>
		internal static bool RequiresUpgrade(IFileBasedTranslationMemoryManagementObject translationMemory)
		{
			// The as-cast gives null for a memory that isn't file-based, and the null chain turns
			// a missing object or memory into false rather than throwing. The comparison with true
			// turns the nullable result into a plain bool.
			return (translationMemory?.TranslationMemory as IFileBasedTranslationMemory)?.ReindexRequired == true;
		}

		public override void Execute()
		{
			IFileBasedTranslationMemoryManagementObject selected = SelectedManagementObject;
			// The selection or its flag may have changed since UpdateAction ran. Passing this
			// check also means the as-cast above succeeded, so the direct cast below can't fail.
			if (!RequiresUpgrade(selected))
			{
				return;
			}
			var translationMemory = (IFileBasedTranslationMemory)selected.TranslationMemory;
			// ChangeExtension replaces only the last extension: for a memory at D:\tm\Main.tm, the
			// log goes to D:\tm\Main.upgrade.log.
			string logFilePath = Path.ChangeExtension(translationMemory.FilePath, ".upgrade.log");
			// The using block keeps the writer open for the whole modal run of the wizard, which
			// the job request also writes to. The writer is disposed before the memory is
			// refreshed.
			using (var logWriter = new LogWriter(logFilePath))
			{
				var pageResources = new PageResources
				{
					WindowTitle = StringResources.UpgradeTranslationMemoryFromAction_Text,
					WindowIcon = ImageResources.MigrateTranslationMemory,
					PageTitle = StringResources.UpgradeTranslationMemoryFromAction_Text,
					PageDescription = StringResources.UpgradeTranslationMemoryFromAction_ToolTip,
					PageIcon = ImageResources.MigrateTranslationMemory
				};
				var jobRequests = new List<IJobRequest> { new UpgradeTranslationMemoryJobRequest(translationMemory, logWriter) };
				new TranslationMemoryAutomationWizardFactory(_wizardBuilder, pageResources, jobRequests, logWriter, _eventAggregator)
					.CreateWizard()
					.ShowDialog();
			}
			// The memory is read again so that ReindexRequired shows the outcome of the upgrade.
			// UpdateAction then hides the action if no reindex is left.
			selected.RefreshTranslationMemory();
			UpdateAction();
		}
	}
}

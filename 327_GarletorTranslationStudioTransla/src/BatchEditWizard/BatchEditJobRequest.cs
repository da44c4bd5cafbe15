/*
 * Applies the wizard's edit script to every translation unit in one TM language direction, a chunk
 * at a time, through a RegularIterator. The iterator is passed by ref and advanced on each call.
 * Execute first checks that the provider can be updated and is not read-only. It then counts the
 * units and builds the iterator, and loops until a chunk scans fewer than MAX_COUNT units. Along
 * the way it reports progress and records in the shared wizard data whether any unit was edited.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	class BatchEditJobRequest : AbstractJobRequest
	{
		const int MAX_SCAN = 400;
		const int MAX_COUNT = 200;

		private int _totalTuCount;

		private RegularIterator _regularIterator;
		private readonly BatchEditWizardData _wizardData;

		public BatchEditJobRequest(BatchEditWizardData wizardData)
			: base(StringResources.BatchEditJobRequest_JobName, true)
		{
			_wizardData = wizardData;
		}

		ITranslationMemoryLanguageDirection LanguageDirection
		{ get { return _wizardData.TmLanguageDirection.LanguageDirection; } }

		EditScript EditScript
		{
			get { return _wizardData.EditScript; }
		}
				

		public override void Execute(IJobExecutionContext context)
		{
			if (!LanguageDirection.TranslationProvider.SupportsUpdate ) {
				throw new InvalidOperationException(StringResources.TranslationProviderNotUpdatable);
			}
			if (LanguageDirection.TranslationProvider.IsReadOnly) {
				throw new InvalidOperationException(StringResources.TranslationProviderReadOnly);
			}

			_wizardData.DidEdit = false;
			// A zero or negative count ends the job at once with 100% and DidEdit left false.
			_totalTuCount = LanguageDirection.GetTranslationUnitCount();
			if (_totalTuCount <= 0) {
				context.ReportProgress(100, StringResources.BatchEditJobRequest_DidNotRunScriptBecauseNoTus);
				return;
			}
			InitializeRegularIterator();

			int totalEditedCount = 0;
			int totalScanned = 0;
			bool isNotFinished = true;
			while (isNotFinished) {
				if (context.CancelRequested) {
					// On cancel, DidEdit still reflects edits made by the chunks already finished.
					_wizardData.DidEdit = totalEditedCount > 0;
					return;
				}

				int editedInChunk = LanguageDirection.EditTranslationUnitsWithIterator(EditScript, EditUpdateMode.Normal, ref _regularIterator);
				// A negative count together with a null iterator means the edit did not run
				// locally. The job reports that the task runs on the server, asks for maintenance
				// sessions to close, and returns without touching DidEdit.
				if (editedInChunk < 0 && _regularIterator == null) {
					context.ReportProgress(StringResources.BatchEditJobRequest_TaskRunningOnServer);
					ITranslationMemoryManagementService managementService = _wizardData.TranslationMemoryManagementService;
					ITranslationMemoryLanguageDirectionManagementObject mgmtObject = _wizardData.TmLanguageDirection;
					if (managementService != null) {
						// BeginInvoke queues the close on the Studio dispatcher and does not wait
						// for it to finish.
						StudioPlatform.Studio.BeginInvoke(new MethodInvoker(() => { managementService.CloseAllMaintenanceSessions(mgmtObject.TranslationMemoryManagementObject, true); }));
					}
					return;
				}
				totalEditedCount += editedInChunk;
				// A full chunk (200 or more scanned) means more units may remain; a chunk that
				// scanned, say, 150 units ends the loop.
				isNotFinished = _regularIterator.ScannedTranslationUnits >= MAX_COUNT;

				totalScanned += _regularIterator.ScannedTranslationUnits;
				// The cast applies before the division, so this is integer division: 450 scanned
				// of 1000 units gives 45.
				int progress = (int)(100.0 * totalScanned) / _totalTuCount;
				context.ReportProgress(progress);
			}

			_wizardData.DidEdit = totalEditedCount > 0;
			context.ReportProgress(
				100, 
				string.Format(StringResources.BatchEditJobRequest_EditedNTranslationUnits, totalEditedCount));
		}


		private void InitializeRegularIterator()
		{
			// For server-based TMs MaxCount is the total unit count; other TMs use MAX_COUNT (200)
			// per chunk. Both cases use MAX_SCAN (400).
			if (LanguageDirection.TranslationProvider is ServerBasedTranslationMemory) {
				_regularIterator = new RegularIterator
				{
					Forward = true,
					MaxScan = MAX_SCAN,
					MaxCount = _totalTuCount
				}; 
			} else {
				_regularIterator = new RegularIterator {
					Forward = true,
					MaxScan = MAX_SCAN,
					MaxCount = MAX_COUNT
				};
			}
			// Copying the script's filter onto the iterator restricts which units each chunk
			// visits.
			_regularIterator.Filter = EditScript.Filter;
		}
	}
}

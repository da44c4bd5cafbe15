/*
 * Runs a job that recomputes a translation memory's fuzzy index statistics. It can first ask the
 * memory whether a recompute is needed and stop early if not. Server-based memories get a queued
 * scheduled operation, which the job polls until it finishes or cancellation is requested. Other
 * memories recompute directly. When enabled, progress goes through the execution context at 10, 20
 * and 100 percent.
 */
using System;
using System.Threading;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	internal class RecomputeFuzzyIndexStatisticsJobRequest : AbstractJobRequest 
	{
		private readonly ITranslationMemory _translationMemory;
		private readonly bool _checkRecomputeRequired;
		/// <summary>
		/// Captured in Execute so the polling loop can check for cancellation; it must be set
		/// before WaitForOperationToComplete runs.
		/// </summary>
		private IJobExecutionContext _context;

		public RecomputeFuzzyIndexStatisticsJobRequest(ITranslationMemory translationMemory, bool reportProgress, bool checkRecomputeRequired)
			: base(StringResources.RecomputeFuzzyIndexStatisticsJobRequest_Name, true)
		{
			if (translationMemory == null)
			{
				throw new ArgumentNullException("translationMemory");
			}

			_translationMemory = translationMemory;
			_checkRecomputeRequired = checkRecomputeRequired;

			IsBackground = false;
			ReportsProgress = reportProgress;
		}


		public override void Execute(IJobExecutionContext context)
		{
			_context = context;

			if (_checkRecomputeRequired)
			{
				if (ReportsProgress)
				{
					context.ReportProgress(10, StringResources.TranslationMemoryImportWizard_ImportingPage_Reorganizing_Checking);
				}

				// When no recompute is needed, progress jumps straight to 100 and the job returns
				// without changing the memory.
				if (!_translationMemory.ShouldRecomputeFuzzyIndexStatistics())
				{
					if (ReportsProgress)
					{
						context.ReportProgress(100, StringResources.TranslationMemoryImportWizard_ImportingPage_Reorganizing_NotNecessary);
					}
					return;
				}
			}

			if (ReportsProgress)
			{
				context.ReportProgress(20, StringResources.TranslationMemoryImportWizard_ImportingPage_Reorganizing_Recomputing);
			}

			if (_translationMemory is ServerBasedTranslationMemory)
			{
				var serverTm = _translationMemory as ServerBasedTranslationMemory;
				var operation = new ScheduledRecomputeStatisticsOperation();
				operation.TranslationMemory = serverTm;
				operation.Queue();

				// Blocks until the server reports completion; cancellation only ends this wait,
				// and nothing here touches the queued operation.
				WaitForOperationToComplete(operation);
			}
			else
			{
				_translationMemory.RecomputeFuzzyIndexStatistics();
			}

			if (ReportsProgress)
			{
				context.ReportProgress(100, StringResources.TranslationMemoryImportWizard_ImportingPage_Reorganizing_Done);
			}
		}

		private void WaitForOperationToComplete(ScheduledOperation operation)
		{
			operation.Refresh();
			while (!operation.IsFinished && !_context.CancelRequested)
			{
				// Polls every ten seconds, so a cancel can take up to that long to be noticed.
				Thread.Sleep(10000);
				operation.Refresh();
			}
		}
	}
}

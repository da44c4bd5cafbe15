/*
 * Upgrades a file-based translation memory as a cancellable job. It logs the path, reports 50
 * percent, runs the upgrade and sets FGASupport from the unit count. It then saves while mapping
 * the save's staged progress onto 50–100 percent.
 */
using System;
using System.Threading;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs
{
	public class UpgradeTranslationMemoryJobRequest : AbstractAutomationJobRequest
	{
		private readonly IFileBasedTranslationMemory _fileBasedTranslationMemory;
		private IJobExecutionContext _context;
		private readonly ILogWriter _logWriter;

		public UpgradeTranslationMemoryJobRequest(ITranslationMemory translationMemory, ILogWriter logWriter)
			: base(StringResources.WizardControl_UpgradeTranslationMemory, true)
		{
			_fileBasedTranslationMemory = translationMemory as IFileBasedTranslationMemory;
			_logWriter = logWriter;
		}

		public Uri Uri => _fileBasedTranslationMemory?.Uri;

		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				_context = context;

				_logWriter.WriteTitle(Name);
				// The null-conditional chain logs a null path for a memory that is not file-based,
				// before the early return.
				_logWriter.WriteNameValuePairs(new[]
				{
					new[] { StringResources.WizardControl_TranslationMemory, _fileBasedTranslationMemory?.Uri.LocalPath }
				});

				if (_fileBasedTranslationMemory == null)
				{
					return;
				}

				_context.ReportProgress(50, StringResources.WizardControl_Title_UpgradeTranslationMemory);

				TranslationMemoryUpgradeUtil.UpgradeTranslationMemory(_fileBasedTranslationMemory);

				var tmCount = _fileBasedTranslationMemory.GetTranslationUnitCount();
				// Cancellation is checked only after the upgrade call has finished.
				if (!_context.CancelRequested)
				{
					// Memories with 1000 or more units get Automatic; 999 or fewer get Off.
					_fileBasedTranslationMemory.FGASupport = tmCount >= 1000 ? FGASupport.Automatic : FGASupport.Off;

					// The callback below cancels this token when the job context requests
					// cancellation, so a cancel reaches Save only through its progress reports.
					var cancelMe = new CancellationTokenSource();
					_fileBasedTranslationMemory.Save(new Progress<TranslationMemoryProgress>(x =>
					{
						if (_context.CancelRequested)
						{
							cancelMe.Cancel();
						}

						// Each stage gets an equal share of 50 percent: with 2 stages and count 30
						// of 60 in stage 2, progress is 25 + 12.5 = 37.5, truncated to 37 and
						// reported as 87.
						var stepSize = 50.0 / x.TotalStages;
						var currentStageStepSize = x.Count * stepSize / x.MaxCount;
						var progress = stepSize * (x.CurrentStage - 1) + currentStageStepSize;
						_context.ReportProgress(50 + (int)progress, StringResources.WizardControl_Title_UpgradeTranslationMemory);
					}), cancelMe.Token);

					_context.ReportProgress(100, StringResources.WizardControl_Complete);

					LogProcessStatusMessage(StringResources.WizardControl_ProcessCompleted);
				}
				else
				{
					LogProcessStatusMessage(StringResources.WizardControl_ProcessCancelled);
				}
			}
			catch (Exception ex)
			{
				_logWriter.WriteLine();
				_logWriter.WriteLineWithDate(StringResources.WizardControl_ProcessFailed);
				_logWriter.WriteLine(ex.ToString());
				throw;
			}
		}

		private void LogProcessStatusMessage(string statusMessage)
		{
			_logWriter.WriteLine();
			_logWriter.WriteLineWithDate(statusMessage);
			_logWriter.WriteLines(2);
		}
	}
}

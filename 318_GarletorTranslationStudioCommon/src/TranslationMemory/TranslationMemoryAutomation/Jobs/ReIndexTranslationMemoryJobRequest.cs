/*
 * Reindexes a file-based translation memory as a cancellable job. It logs the memory's path and
 * unit count, then reindexes through repeated calls that advance an iterator, mapping processed
 * units onto 0–90 percent. Afterwards it recomputes fuzzy index statistics when the memory asks
 * for it and saves, which is the final step. Execute stores the context and counts, and JobMessage
 * reads them together with the base job's status once the job has run.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs
{
	public class ReIndexTranslationMemoryJobRequest : AbstractAutomationJobRequest
	{
		/// <summary>
		/// Null when the memory passed in is not file-based; Execute then writes only its title and
		/// returns without reporting progress.
		/// </summary>
		private readonly IFileBasedTranslationMemory _fileBasedTranslationMemory;
		private IJobExecutionContext _context;
		private readonly ILogWriter _logWriter;
		private int _totalTranslationUnits;
		/// <summary>
		/// Captured from TuCountForReindex before any reindexing and reported by JobMessage; it
		/// stays zero if Execute returned early.
		/// </summary>
		private int _totalTranslationUnitsForReindex;

		public ReIndexTranslationMemoryJobRequest(ITranslationMemory translationMemory, ILogWriter logWriter)
			: base(StringResources.WizardControl_ReindexTranslationMemory, true)
		{
			_fileBasedTranslationMemory = translationMemory as IFileBasedTranslationMemory;
			_logWriter = logWriter;
		}

		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				_context = context;

				_logWriter.WriteTitle(StringResources.WizardControl_ReindexTranslationMemory);
				if (_fileBasedTranslationMemory == null)
				{
					return;
				}

				_totalTranslationUnits = _fileBasedTranslationMemory.GetTranslationUnitCount();
				_totalTranslationUnitsForReindex = _fileBasedTranslationMemory.TuCountForReindex;

				_logWriter.WriteNameValuePairs(
					new[]
					{
						new[] {StringResources.WizardControl_TranslationMemory, _fileBasedTranslationMemory.Uri.LocalPath},
						new[] {StringResources.WizardControl_TranslationUnits, _totalTranslationUnits.ToString()}
					});

				var langDir = _fileBasedTranslationMemory.LanguageDirection;

				// A null ReindexRequired counts as not required.
				bool isReindexRequired = _fileBasedTranslationMemory.ReindexRequired.HasValue &&
					_fileBasedTranslationMemory.ReindexRequired.Value;

				// An empty or already indexed memory skips the loop but still goes through the
				// statistics check and save below.
				if (isReindexRequired && _totalTranslationUnits > 0)
				{
					var regularIterator = new RegularIterator(100);
					while (langDir.ReindexTranslationUnits(ref regularIterator))
					{
						if (_context.CancelRequested)
						{
							// Returning here leaves the try without saving and without writing the
							// cancelled status line.
							return;
						}

						var statusMessage = string.Format(StringResources.WizardControl_ReindexedTranslationUnits,
							regularIterator.ProcessedTranslationUnits);
						// Scales processed units to 0–90; for 250 of 1000 units, 90*250/1000 is
						// 22.5, which Math.Round's default round-to-even turns into 22.
						_context.ReportProgress((int)Math.Round(90.0 * regularIterator.ProcessedTranslationUnits / _totalTranslationUnits), statusMessage);
					}

					_context.ReportProgress(90);
				}

				if (!_context.CancelRequested)
				{
					if (_fileBasedTranslationMemory.ShouldRecomputeFuzzyIndexStatistics())
					{
						_fileBasedTranslationMemory.RecomputeFuzzyIndexStatistics();
					}

					_fileBasedTranslationMemory.Save();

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
				// Rethrows the same exception, keeping its stack trace, after the failure has been
				// logged.
				throw;
			}
		}

		public override string JobMessage
		{
			get
			{
				if (JobException != null)
				{
					return StringResources.WizardControl_ErrorOccurredWhileProcessing;
				}

				// An error takes precedence over cancellation; any other status reports the count
				// captured before reindexing.
				if (JobStatus == JobStatus.CompletedCancel)
				{
					return StringResources.WizardControl_ProcessWasCancelled;
				}

				return string.Format(StringResources.WizardControl_SuccessfullyReindexedTranslationUnits, _totalTranslationUnitsForReindex);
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

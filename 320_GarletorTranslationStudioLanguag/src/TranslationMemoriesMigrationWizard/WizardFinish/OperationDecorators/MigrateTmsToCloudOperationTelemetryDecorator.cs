/*
 * Decorator that times a migration run and sends the outcome to telemetry. It subscribes to the
 * wrapped operation's finished event at construction and starts its stopwatch on StartOperation.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.OperationDecorators
{
	public class MigrateTmsToCloudOperationTelemetryDecorator : TranslationMemoriesMigrationOperationDecorator
	{
		private readonly ITranslationMemoriesMigrationTelemetryService _telemetryService;
		private Stopwatch _stopwatch;

		public MigrateTmsToCloudOperationTelemetryDecorator(IMigrateTmsToCloudOperation migrateTmToCloudOperation,
			ITranslationMemoriesMigrationTelemetryService telemetryService) : base(migrateTmToCloudOperation)
		{
			_telemetryService = telemetryService;

			migrateTmToCloudOperation.MigrateTmsToCloudJobFinishedEventHandler += MigrateTmToCloudJobFinishedEvent;
		}

		public override void StartOperation()
		{
			_stopwatch = new Stopwatch();
			_stopwatch.Start();
			base.StartOperation();
		}

		/// <summary>
		/// Success sends the elapsed time with the run's telemetry data, while failure sends only
		/// the exception. Returned data that is not a TranslationMemoriesMigrationReturnedData
		/// sends nothing.
		/// </summary>
		private void MigrateTmToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
		{
			_stopwatch.Stop();
			if (e.isJobFinishedWithoutErrors)
			{
				var totalMilliseconds = _stopwatch.Elapsed;
				// Formatted as minutes, seconds and milliseconds, e.g. 83.5 s gives 01:23:500ms;
				// hours are not in the format, so 1 h 2 min 3 s gives 02:03:000ms.
				var timeToGenerate = totalMilliseconds.ToString(@"mm\:ss\:fff") + "ms";
				var returnedData = e.ReturnedData as TranslationMemoriesMigrationReturnedData;
				if (returnedData != null)
				{
					_telemetryService.TrackMigrateLocalTmsToCloudTelemetryEvent(timeToGenerate, returnedData.TelemetryData);
				}
			}
			else
			{
				_telemetryService.TrackException(e.JobExceptionDetails);
			}
		}
	}
}

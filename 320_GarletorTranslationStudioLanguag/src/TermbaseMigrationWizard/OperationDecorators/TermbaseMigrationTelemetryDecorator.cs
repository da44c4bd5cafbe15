/*
 * Measures how long a migration run takes, from StartOperation until the wrapped operation reports
 * a TermbaseMigrationReturnData, and passes that duration with the run's telemetry entries to the
 * telemetry service.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.OperationDecorators
{
	using System.Diagnostics;
	using System.Linq;

	using LanguageCloud.TermbaseMigrationWizard.Interfaces;
	using LanguageCloud.TermbaseMigrationWizard.Telemetry;

	using Garletor.Desktop.Platform.Services;

	public class TermbaseMigrationTelemetryDecorator : TermbaseMigrationDecorator
	{
		private readonly ITermbaseMigrationTelemetryService _telemetryService;
		private Stopwatch _stopwatch;

		public TermbaseMigrationTelemetryDecorator(ITermbaseMigrationOperation termbaseMigrationOperation, ITermbaseMigrationTelemetryService telemetryService) : base(termbaseMigrationOperation)
		{
			_telemetryService = telemetryService;
			termbaseMigrationOperation.TermbaseMigrationFinishedEventHandler += MigrateTermbasesToCloudJobFinishedEvent;
		}

		public override void StartOperation()
		{
			// A new stopwatch per start; the finished handler stops it, so a return-data result
			// that arrives before any StartOperation would find it null.
			_stopwatch = new Stopwatch();
			_stopwatch.Start();
			base.StartOperation();
		}

		private void MigrateTermbasesToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
		{
			if (e.ReturnedData is TermbaseMigrationReturnData termbaseMigrationReturnData)
			{
				_stopwatch.Stop();
				// Nothing is tracked for an empty list, which keeps the service's unseeded
				// Aggregate from throwing.
				if (termbaseMigrationReturnData.TelemetryData.Any())
				{
					// Minutes, seconds and milliseconds only: 1 min 5.25 s gives 01:05:250ms, and
					// hours are not shown.
					var duration = _stopwatch.Elapsed.ToString(@"mm\:ss\:fff") + "ms";
					_telemetryService.TrackMigrateLocalTbsToCloudTelemetryEvent(duration, termbaseMigrationReturnData.TelemetryData);
				}
			}
		}
	}
}

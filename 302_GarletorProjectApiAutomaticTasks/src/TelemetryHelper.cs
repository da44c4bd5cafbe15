/*
 * Turns the per-provider lookup statistics collected for a batch task into telemetry events, one
 * per translation provider that was used. Each event is handed to the telemetry service found in
 * the global service context, and any failure is logged.
 */
using System;
using System.Diagnostics;

using Microsoft.Extensions.Logging;

using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.ProjectApi.AutomaticTasks
{
	internal static class TelemetryHelper
	{
		private static readonly object LockObject = new object();

		internal static void SendBatchTaskTelemetryData(TmSearchTelemetryDataCollector data, ILogger logger)
		{

			try
			{
				// The lock keeps calls from several threads from sending their events at the same
				// time.
				lock (LockObject)
				{
					foreach (SegmentSearchTelemetryData telemetryEntry in data.TelemetryData)
					{
						// A slot stays null when its cascade entry was never used in any batch, so
						// it produces no event.
						if (telemetryEntry == null) continue;

						ITrackingEvent e = new TrackingEvent("Translation Lookup");
						// Segment Count is the project-wide batch total, so the same value appears
						// on every provider's event.
						e.Metrics.Add("Segment Count", data.SegmentsCount);
						e.Metrics.Add("Word Count", telemetryEntry.WordCount);
						e.Properties.Add("Project ID", data.ProjectGuid.ToString());
						e.Properties.Add("Source Language", telemetryEntry.SourceLanguageName);
						e.Properties.Add("Target Language", telemetryEntry.TargetLanguageName);
						e.Properties.Add("Translation Provider", telemetryEntry.ProviderName);
						e.Properties.Add("Translation Provider ID", telemetryEntry.ProviderId);
						e.Properties.Add("Usage Category", "Batch Task");
						// Match metrics are added only when positive, so events for providers with
						// no such words omit them.
						if (telemetryEntry.FragmentMatchWordCount > 0)
						{
							e.Metrics.Add("Fragment Match Words", telemetryEntry.FragmentMatchWordCount);
						}

						if (telemetryEntry.MatchRepairWordCount > 0)
						{
							e.Metrics.Add("Match Repair Words", telemetryEntry.MatchRepairWordCount);
						}

						// If no telemetry service is registered, the event is built but never
						// sent.
						if (GlobalServices.Context.TryGetService<ITelemetryService>(out var telemetrySvc))
						{
							telemetrySvc.TrackEvent(e);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining entries from being sent. Frame 0 of a new
				// stack trace names this method in the log message.
				logger.LogError(ex, $"{new StackTrace().GetFrame(0).GetMethod().Name}: Error occured when sending telemetry");
			}
		}

	}
}

namespace Garletor.Desktop.Platform.Wizard.Interfaces
{
	/// <summary>
	/// Collects how a wizard was used (its title, the pages visited, help asked for, how it
	/// ended) and sends it as one telemetry event.
	/// </summary>
	public interface IWizardTelemetryTracker
	{
		void TracKWizardTitle(string title);

		void AddToVisitedPages(string key);

		void TrackHelpButtonClick(string pageTitle);

		void TrackFinishAction(string state);

		/// <summary>
		/// Sends what was collected and starts over.
		/// </summary>
		void PushTelemetryPoints();
	}
}

/*
 * Design-time IWizardTelemetryTracker where only AddToVisitedPages may be called; every other
 * member throws NotImplementedException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Platform.UI.DesignTime
{
	[ExcludeFromCodeCoverage]
	internal class FakeTelemetryTracker : IWizardTelemetryTracker
	{
		/// <summary>
		/// Does nothing, so recording a visited page costs nothing and never throws.
		/// </summary>
		public void AddToVisitedPages(string key)
		{

		}
		public void PushTelemetryPoints()
		{
			throw new NotImplementedException();
		}
		public void TrackFinishAction(string state)
		{
			throw new NotImplementedException();
		}
		public void TrackHelpButtonClick(string pageTitle)
		{
			throw new NotImplementedException();
		}
		public void TracKWizardTitle(string title)
		{
			throw new NotImplementedException();
		}
	}
}

/*
 * Snapshot of one job's progress, state, error text and download location.
 */
using System;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
	public class JobStatus
	{
		public string ErrorMessage { get; set; }

		public int JobId { get; set; }

		public int Progress { get; set; }

		public int Rate { get; set; }

		public int WordCount { get; set; }

		public JobState State { get; set; }

		public Uri DownloadUri { get; set; }

		public bool IsTerminalState
		{
			get
			{
				var jobState = State;
				// Relies on enum order: Done through Deleting are terminal, while Init through
				// Downloadingurl are not.
				if (jobState >= JobState.Done && jobState <= JobState.Deleting)
				{
					return true;
				}
				return false;
			}
		}
	}
}

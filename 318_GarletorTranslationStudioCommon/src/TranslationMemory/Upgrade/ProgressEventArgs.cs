/*
 * Progress report with a percentage and a message; CancelEventArgs adds a Cancel flag that
 * handlers can set.
 */
using System.ComponentModel;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	public class ProgressEventArgs : CancelEventArgs
	{
		public ProgressEventArgs(int percentComplete, string infoMessage)
		{
			PercentComplete = percentComplete;
			InfoMessage = infoMessage;
		}

		public int PercentComplete { get; set; }

		public string InfoMessage { get; set; }
	}
}

/*
 * Hands receivers a CancelEventArgs by reference, so any Cancel they set reaches the sender.
 */
using System.ComponentModel;

namespace Garletor.Desktop.Platform.Events
{
    public class DisplayBatchTaskConfirmationPromptWhenClosing
	{
		public DisplayBatchTaskConfirmationPromptWhenClosing(CancelEventArgs e)
		{
			CancelEvent = e;
		}

		public CancelEventArgs CancelEvent { get; }
	}
}

/*
 * Carries no data of its own beyond the base EventArgs.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class AfterEditControlsCreatedEventArgs : EventArgs
	{
		public AfterEditControlsCreatedEventArgs()
		{
		}
	}
}

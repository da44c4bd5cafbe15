/*
 * Adds nothing to EditControlEventArgs, so the inherited EditControl is its only data.
 */
namespace Garletor.DesktopEditor.EditorApi
{
	public class AfterInitialUpdateEventArgs : EditControlEventArgs
	{
		public AfterInitialUpdateEventArgs()
		{
		}
	}
}

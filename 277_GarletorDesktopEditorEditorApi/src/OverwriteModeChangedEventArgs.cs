/*
 * Adds nothing to EditControlEventArgs beyond the inherited edit control.
 */
namespace Garletor.DesktopEditor.EditorApi
{
	public class OverwriteModeChangedEventArgs : EditControlEventArgs
	{
		public OverwriteModeChangedEventArgs()
		{
		}
	}
}

/*
 * Adds the edited row to the inherited edit control reference.
 */
namespace Garletor.DesktopEditor.EditorApi
{
	public class SourceEditingModeEndedEventArgs : EditControlEventArgs
	{
		public IRowInfo EditedRow { get; set; }
	}
}

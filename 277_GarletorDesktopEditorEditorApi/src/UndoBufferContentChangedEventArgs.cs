/*
 * Carries a single flag, required by the only constructor, saying whether the undo buffer change
 * also changed document content. A setter allows the flag to be changed later.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class UndoBufferContentChangedEventArgs : EventArgs
	{
		private bool _IsDocumentContentChanged;

		public UndoBufferContentChangedEventArgs(bool isDocumentContentChanged)
		{
			_IsDocumentContentChanged = isDocumentContentChanged;
		}
		
		public bool IsDocumentContentChanged
		{
			get
			{
				return _IsDocumentContentChanged;
			}
			set
			{
				_IsDocumentContentChanged = value;
			}
		}
	}
}

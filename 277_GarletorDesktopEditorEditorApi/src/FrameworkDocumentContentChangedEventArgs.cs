/*
 * Extends the document content change data with a list of edit operations, stored by reference as
 * assigned.
 */
using System.Collections.Generic;
namespace Garletor.DesktopEditor.EditorApi
{
	public class FrameworkDocumentContentChangedEventArgs : DocumentContentChangedEventArgs
	{
		private List<IAbstractEditOperation> _operations;

		public List<IAbstractEditOperation> Operations
		{
			get
			{
				return _operations;
			}
			set
			{
				_operations = value;
			}
		}
	}
}

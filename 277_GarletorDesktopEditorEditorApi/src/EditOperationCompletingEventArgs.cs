/*
 * Bundles a name and a list of edit operations with their document. No constructor is declared, so
 * all three start null and must be set through the properties.
 */
using System;
using System.Collections.Generic;
namespace Garletor.DesktopEditor.EditorApi
{
	public class EditOperationCompletingEventArgs : EventArgs
	{
		private List<IAbstractEditOperation> _operations;

		private string _name;
		private IDocument _document;

		public IDocument Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}
		
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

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

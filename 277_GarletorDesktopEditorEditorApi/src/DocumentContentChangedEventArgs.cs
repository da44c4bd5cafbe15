/*
 * Pairs a document with the ContentRange affected in it. No constructor takes either value, so
 * both start null until their setters are called.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class DocumentContentChangedEventArgs : EventArgs
	{
		private IDocument _Document;
		private ContentRange _AffectedRange;

		public DocumentContentChangedEventArgs()
		{
		}

		public IDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				_Document = value;
			}
		}
		
		public ContentRange AffectedRange
		{
			get
			{
				return _AffectedRange;
			}
			set
			{
				_AffectedRange = value;
			}
		}
		
	}
}

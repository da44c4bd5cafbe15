/*
 * Holds the document properties from the framework's bilingual API as they were before a change
 * and as they are after it, both of the same interface type.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class DocumentPropertiesChangedEventArgs : EventArgs
	{
		private Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties _newProperties;
		private Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties _oldProperties;

		/// <summary>
		/// Takes the new properties first and the old second, so swapped arguments silently swap
		/// NewProperties and OldProperties. There is no parameterless constructor.
		/// </summary>
		public DocumentPropertiesChangedEventArgs(Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties newProperties, Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties oldProperties)
		{
			_newProperties = newProperties;
			_oldProperties = oldProperties;
		}

		public Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties NewProperties
		{
			get { return _newProperties; }
			set { _newProperties = value; }
		}

		public Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties OldProperties
		{
			get { return _oldProperties; }
			set { _oldProperties = value; }
		}
	}
}

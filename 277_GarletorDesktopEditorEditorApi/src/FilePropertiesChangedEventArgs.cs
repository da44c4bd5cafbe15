/*
 * Holds the file properties from the framework's bilingual API as they were before a change and as
 * they are after it, both of the same interface type.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class FilePropertiesChangedEventArgs : EventArgs
	{
		private Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties _newProperties;
		private Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties _oldProperties;

		/// <summary>
		/// Takes the new properties first and the old second, so swapped arguments silently swap
		/// NewProperties and OldProperties. There is no parameterless constructor.
		/// </summary>
		public FilePropertiesChangedEventArgs(Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties newProperties, Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties oldProperties)
		{
			_newProperties = newProperties;
			_oldProperties = oldProperties;
		}

		public Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties NewProperties
		{
			get { return _newProperties; }
			set { _newProperties = value; }
		}

		public Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties OldProperties
		{
			get { return _oldProperties; }
			set { _oldProperties = value; }
		}
	}
}

/*
 * Holds the paragraph unit properties from the framework's native API as they were before a change
 * and as they are after it.
 */
using System;

namespace Garletor.DesktopEditor.EditorApi
{
	public class ParagraphUnitPropertiesChangedEventArgs : EventArgs
	{
		private Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties _newProperties;
		private Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties _oldProperties;

		/// <summary>
		/// Takes the new properties first and the old second, so swapped arguments silently swap
		/// the two properties. There is no parameterless constructor.
		/// </summary>
		public ParagraphUnitPropertiesChangedEventArgs(Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties newProperties, Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties oldProperties)
		{
			_newProperties = newProperties;
			_oldProperties = oldProperties;
		}

		public Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties OldProperties              {
			get { return _oldProperties; }
			set { _oldProperties = value; }
		}

        /// <summary>
        /// Exposes the new properties under the name Properties rather than NewProperties, which is
        /// the counterpart of OldProperties.
        /// </summary>
        public Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties Properties
		{
			get { return _newProperties; }
			set { _newProperties = value; }
		}
	}
}

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to <see cref="IEditorConfiguration"/> instances.
	/// </summary>
	public class EditorConfigurationCollection : ReadOnlyCollection<IEditorConfiguration>
	{
		public EditorConfigurationCollection( IList<IEditorConfiguration> list ) : base( list )
		{
		}

		/// <summary>
		/// Gets the <see cref="IEditorConfiguration"/> with the specified id.
		/// </summary>
		public IEditorConfiguration this[ string id ]
		{
			get
			{
				foreach ( IEditorConfiguration editorConfiguration in
					this )
				{
					// Linear, case-sensitive match. With duplicate ids the first configuration
					// wins, and null comes back when none matches.
					if ( editorConfiguration.Id == id )
					{
						return editorConfiguration;
					}
				}
				return null;
			}
		}
	}
}

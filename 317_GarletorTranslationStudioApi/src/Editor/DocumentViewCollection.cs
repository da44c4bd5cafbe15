using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to all <see cref="Editor.IDocumentViewReference"/> instances in an <see cref="Editor.IDocument"/>.
	/// </summary>
	public class DocumentViewCollection : ReadOnlyCollection<Editor.IDocumentViewReference>
	{
		/// <summary>
		/// The list is wrapped, not copied, so later changes to it show through this collection.
		/// </summary>
		public DocumentViewCollection( IList<Editor.IDocumentViewReference> list ) : base( list )
		{
		}

	    /// <summary>
	    /// Gets the <see cref="IDocumentViewReference"/> with the specified id.
	    /// </summary>
	    public Editor.IDocumentViewReference this[ string id ]
	    {
	        get
	        {
	            foreach ( Editor.IDocumentViewReference documentView in
	                this )
	            {
	                // Linear, case-sensitive match. With duplicate ids the first view wins, and
	                // null comes back when none matches.
	                if ( documentView.Id == id )
	                {
	                    return documentView;
	                }
	            }
	            return null;
	        }
	    }
	}
}

using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.Files.Preview
{
	/// <summary>
	/// Default implementation for getting the <see cref="IBilingualDocument"/>.
	/// </summary>
	public class BilingualDocumentFactory : IBilingualDocumentFactory
	{
        /// <summary>
        /// Gets the <see cref="IBilingualDocument"/>.
        /// </summary>
        public IBilingualDocument GetBilingualDocument()
        {
            // Every call returns a new document, so two previews never share one.
            return new BilingualDocument();
        }
    }

}

using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// Represents the comments stored in the document.
    /// </summary>
    public class DocumentComments : List<IDocumentComment>, IDocumentComments
    {

    } // document comments
}

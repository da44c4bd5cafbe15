/*
 * Delegate type that handles a newly created OdfPart, receiving an InlineTagHandler to work with.
 */
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
  internal delegate void ProcessInlineTagDelegate(OdfPart        newElement
                                                 , InlineTagHandler handler
                                                 );
}

/*
 * Delegate that receives an OdfPart together with an integer index and returns nothing.
 */
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
  internal delegate void RefHandler(Garletor.FileTypeSupport.Filters.Odf.Datacontainers.OdfPart part, int index);
}

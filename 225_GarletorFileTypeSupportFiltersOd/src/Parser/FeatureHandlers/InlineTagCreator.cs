/*
 * Delegate that builds one OdfPart from a buffer of parts, given start and end tag indices.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
  internal delegate OdfPart InlineTagCreator(List<OdfPart> buffer, int startTagIndex, int endTagIndex);
}

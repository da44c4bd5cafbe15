/*
 * Counts how deeply draw page elements are open, so callers can delay processing while inside one.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    internal class FrameHandler
    {
        private int frameCount;

        public bool IsNeedDelay
        {
            get
            {
                return frameCount > 0;
            }
        }
        public void HandleFrame(List<OdfPart> buffer, int index)
        {
            var p = buffer[index];

            // A self-closing page tag has no matching end tag, so it is not counted.
            if (p.Tag.TagID == Tags.DrawPageStart && !StringHelper.IsClosedTag(p.Tag.Text))
                ++frameCount;

            if (p.Tag.TagID == Tags.DrawPageEnd)
                --frameCount;
        }
    }
}

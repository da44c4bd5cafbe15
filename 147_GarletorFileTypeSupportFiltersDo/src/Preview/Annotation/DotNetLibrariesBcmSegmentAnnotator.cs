/*
 * Tags the source and target of a segment pair with the target segment's id under one shared
 * metadata key, so both sides carry the same value; single segments get no annotation.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Annotation
{
    public class DotNetLibrariesBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        public static readonly string BcmOriginalSegmentIdMetadataName = "bcmOriginalSegmentId";
        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
        }
        
        protected override void AnnotateSegmentPair(SegmentPair segmentPair)
        {
            // The source also stores the target's Id, not its own, so a lookup on either side
            // returns the same identifier.
            segmentPair.Source.SetMetadata(BcmOriginalSegmentIdMetadataName, segmentPair.Target.Id);
            segmentPair.Target.SetMetadata(BcmOriginalSegmentIdMetadataName, segmentPair.Target.Id);
        }
    }
}

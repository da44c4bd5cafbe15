/*
 * Treats two feedback containers as equal when nine content fields match, leaving Id out, so the
 * same feedback in two copies of a document can be paired even though their ids differ.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class TqaComparer : IEqualityComparer<FeedbackContainer>
    {
        public bool Equals(FeedbackContainer x, FeedbackContainer y)
        {
            // Two nulls are equal, while a single null never matches anything.
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return true;
            }
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }

            // All nine fields must match; one differing field, such as a changed Timestamp, makes
            // the containers unequal.
            if (x.Author == y.Author &&
                x.Category == y.Category &&
                x.Comment == y.Comment &&
                x.DocumentCategory == y.DocumentCategory &&
                x.FeedbackType == y.FeedbackType &&
                x.Origin == y.Origin &&
                x.ReplacementId == y.ReplacementId &&
                x.Severity == y.Severity &&
                x.Timestamp == y.Timestamp)
                return true;

            return false;
        }

        public int GetHashCode(FeedbackContainer obj)
        {
            return obj.Id.GetHashCode() ^ obj.Id.GetHashCode();
        }
    }
}

using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview that can go to a segment and tells when the user selects one.
    /// </summary>
    public interface INavigablePreview
    {
        event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        void NavigateToSegment(SegmentReference segment);
    }
}

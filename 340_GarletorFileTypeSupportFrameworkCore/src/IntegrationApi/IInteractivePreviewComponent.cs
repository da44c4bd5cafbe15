using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview the user works in: it shows the active segment and reports the segment the user selects.
    /// </summary>
    public interface IInteractivePreviewComponent
    {
        event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        void ChangeActiveSegment(SegmentReference segment);
    }
}

using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A preview tells that the user selected a segment in it.
    /// </summary>
    public class SegmentSelectedEventArgs : EventArgs
    {
        public SegmentSelectedEventArgs(object source, SegmentReference segment)
        {
            Source = source;
            Segment = segment;
        }

        /// <summary>
        /// The preview the segment was selected in.
        /// </summary>
        public object Source { get; }

        public SegmentReference Segment { get; }
    }
}

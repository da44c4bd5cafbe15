using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    /// <summary>
    /// Collects the content of a source segment as the target it gives when the source is copied to
    /// the target.
    /// </summary>
    internal class CopySourceToTargetCollector
    {
        /// <summary>
        /// A new segment holding copies of the source's text, tags and other content; the source is
        /// not changed.
        /// </summary>
        public ISegment CopySourceToTarget(ISegment source)
        {
            return (ISegment)source.Clone();
        }
    }
}

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// A source segment with its target segment; the two share the pair's properties.
    /// </summary>
    public class SegmentPair : ISegmentPair
    {
        public SegmentPair(ISegment source, ISegment target)
        {
            Source = source;
            Target = target;
        }

        public ISegment Source { get; }

        public ISegment Target { get; }

        /// <summary>
        /// The properties of the source (or of the target, when there is no source); setting them sets both sides'.
        /// </summary>
        public ISegmentPairProperties Properties
        {
            get => Source?.Properties ?? Target?.Properties;
            set
            {
                if (Source != null)
                {
                    Source.Properties = value;
                }
                if (Target != null)
                {
                    Target.Properties = value;
                }
            }
        }

        /// <summary>
        /// The source's text, a tab and the target's text.
        /// </summary>
        public override string ToString() => Source + "\t" + Target;
    }
}

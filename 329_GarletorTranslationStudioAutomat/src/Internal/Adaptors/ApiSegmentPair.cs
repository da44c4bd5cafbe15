using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectAutomation.Core;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors
{
    /// <summary>
    /// A segment pair of a document as plug-ins get it: with the paragraph unit and the project file it belongs to.
    /// </summary>
    internal class ApiSegmentPair : ISegmentPair
    {
        private readonly ProjectFile _projectFile;

        public ApiSegmentPair(ISegmentPair segmentPair, IParagraphUnit paragraphUnit, ProjectFile projectFile)
            : this(segmentPair.Source, segmentPair.Target, segmentPair.Properties, paragraphUnit, projectFile)
        {
        }

        public ApiSegmentPair(ISegment source, ISegment target, ISegmentPairProperties properties, IParagraphUnit paragraphUnit, ProjectFile projectFile)
        {
            Source = source;
            Target = target;
            Properties = properties;
            ParagraphUnit = paragraphUnit;
            _projectFile = projectFile;
        }

        public ISegmentPairProperties Properties { get; set; }

        public ISegment Source { get; }

        public ISegment Target { get; }

        /// <summary>
        /// The paragraph unit of the document the pair is in.
        /// </summary>
        public IParagraphUnit ParagraphUnit { get; }

        public ProjectFile GetProjectFile()
        {
            return _projectFile;
        }

        public IParagraphUnitProperties GetParagraphUnitProperties()
        {
            return ParagraphUnit?.Properties;
        }
    }
}

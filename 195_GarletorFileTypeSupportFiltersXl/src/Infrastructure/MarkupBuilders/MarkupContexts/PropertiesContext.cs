/*
 * Holds state shared by every builder of one run. This covers the sub paragraph units queued for
 * output, a stack of builder reference states, a cache of source sub paragraphs keyed by
 * TagMatching, the keys already restored, and flags about the target.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts
{
    internal class PropertiesContext
    {
        internal List<IParagraphUnit> SubParagraphUnits;
        internal List<IParagraphUnit> list;
        internal readonly Stack<MarkupBuilderBase> ReferenceStates;
        internal readonly Dictionary<TagMatching, List<IParagraphUnit>> SourceSubParagraphsMatchingCache;
        internal readonly List<TagMatching> RestoredSubUnitKeys;

        public PropertiesContext()
        {
            SubParagraphUnits = new List<IParagraphUnit>();
            list = new List<IParagraphUnit>();
            ReferenceStates = new Stack<MarkupBuilderBase>();
            SourceSubParagraphsMatchingCache = new Dictionary<TagMatching, List<IParagraphUnit>>();
            RestoredSubUnitKeys = new List<TagMatching>();
        }

        public bool IsInvalidTargetState { get; set; }

        /// <summary>
        /// Set by MessageReporter.PerformErrorActions and read by
        /// ContainersContext.SwitchToPreviousContainer.
        /// </summary>
        public bool ShouldIgnoreTargetSegment { get; set; }

        /// <summary>
        /// Read by ContainersContext.SetTargetFoundMetadata to decide whether an empty target still
        /// counts as found.
        /// </summary>
        internal bool HasAttributes { get; set; }
    }
}

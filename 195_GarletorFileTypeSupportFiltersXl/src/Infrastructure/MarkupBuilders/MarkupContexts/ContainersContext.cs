/*
 * Holds the mutable position of a markup build. This covers the container being filled, a stack of
 * outer containers for nesting, the current paragraph unit and paragraph, pending sub-flow offsets
 * and inherited formatting. The PropertiesContext is shared with the rest of the build. Switching
 * to the source or target sets both the paragraph and the container. Metadata is written to the
 * first context of the current paragraph unit.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts
{
    internal class ContainersContext
    {
        public IList<IAbstractMarkupData> CurrentContainer { get; set; }
        public Stack<IList<IAbstractMarkupData>> PreviousContainers { get; set; }
        public IParagraphUnit CurrentParagraphUnit { get; set; }
        public IParagraph CurrentParagraph { get; set; }
        internal List<SubFlowLocation> SubElementOffsets;
        internal PropertiesContext PropertiesContext;
        internal XliffInheritedFormatting XliffInheritedFormatting;


        public ContainersContext(PropertiesContext propertiesContext)
        {
            PreviousContainers = new Stack<IList<IAbstractMarkupData>>();
            SubElementOffsets = new List<SubFlowLocation>();
            PropertiesContext = propertiesContext;
            XliffInheritedFormatting = new XliffInheritedFormatting();
        }

        /// <summary>
        /// Clears only the container and paragraph state. SubElementOffsets, the inherited
        /// formatting and the PropertiesContext keep their values.
        /// </summary>
        internal void Reset()
        {
            CurrentContainer = null;
            PreviousContainers = new Stack<IList<IAbstractMarkupData>>();
            CurrentParagraphUnit = null;
            CurrentParagraph = null;

        }

        internal void UpdateFormatting(IEnumerable<IFormattingItem> formattingItems)
        {
            XliffInheritedFormatting.Push(formattingItems);
        }

        /// <summary>
        /// When the caller marks the current container as a segment and target segments are being
        /// ignored, the container is left unchanged. With an empty stack the current container also
        /// stays.
        /// </summary>
        internal void SwitchToPreviousContainer(bool currentContainerShouldBeSegment = false)
        {
            if (currentContainerShouldBeSegment && PropertiesContext.ShouldIgnoreTargetSegment)
                return;

            if (PreviousContainers.Count > 0)
            {
                CurrentContainer = PreviousContainers.Pop();
            }
        }

        internal void StoreSubParagraphUnitForOutput()
        {
            PropertiesContext.SubParagraphUnits.Add(CurrentParagraphUnit);
        }

        internal void SetMetadata(string key, string value)
        {
            PrimaryContext().SetMetaData(key, value);
        }

        /// <summary>
        /// Requires the current paragraph unit to have at least one context.
        /// </summary>
        private IMetaDataContainer PrimaryContext()
        {
            return CurrentParagraphUnit.Properties.Contexts.Contexts[0];
        }

        internal virtual void SetSegSourceFoundMetadata()
        {
            // Convert.ToString(true) stores the value "True".
            SetMetadata("segSourceExists", System.Convert.ToString(true));
        }

        internal virtual void SetTargetFoundMetadata()
        {
            // Skips the flag when the target holds exactly one segment that has no children and
            // there are no attributes.
            if (CurrentParagraphUnit.Target.Count == 1 && CurrentParagraphUnit.Target[0] is ISegment && ((ISegment)CurrentParagraphUnit.Target[0]).Count == 0 && !PropertiesContext.HasAttributes)
                return;

            SetMetadata("targetExists", System.Convert.ToString(true));
        }

        internal virtual void SwitchParagraphToSource()
        {
            CurrentParagraph = CurrentParagraphUnit.Source;
            CurrentContainer = CurrentParagraph;
        }

        internal virtual void SwitchParagraphToTarget()
        {
            CurrentParagraph = CurrentParagraphUnit.Target;
            CurrentContainer = CurrentParagraph;
        }
    }
}

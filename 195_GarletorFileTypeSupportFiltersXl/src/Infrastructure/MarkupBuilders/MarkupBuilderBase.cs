/*
 * Turns parsed markup into paragraph units and passes them to a bilingual content handler. The
 * constructor creates one PropertiesContext and one ContainersContext and hands both to the
 * message reporter and to the context, paragraph-unit and segment builders, so every builder reads
 * and writes the same state. OutputParagraphUnit is the main call: it tags the current unit with
 * its sub-unit count, runs the segment checks, emits the unit and then each sub unit, and finally
 * calls Reset so the next unit starts empty. PushCurrentState and PopCurrentState save and restore
 * the container position around nested sub flows. Sub paragraph units can also be cached under a
 * TagMatching key and restored later.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.Messages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal class MarkupBuilderBase
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Each factory is stored as a delegate, so every use calls it again; the constructor calls
        /// them once and passes the results to the builders it creates.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _output;
        private readonly Func<IDocumentItemFactory> _documentItem;
        private readonly Func<IPropertiesFactory> _properties;
        /// <summary>
        /// The shared position where content is being added: the current paragraph unit, paragraph,
        /// container, the stack of outer containers and the sub-element offsets.
        /// </summary>
        internal ContainersContext ContainersContext;
        /// <summary>
        /// Shared per-unit collections and flags (sub units, matching cache, restored keys,
        /// invalid-target flag, saved states) that Reset clears between units.
        /// </summary>
        internal PropertiesContext PropertiesContext;

        #endregion

        #region Fields (public)

        /// <summary>
        /// Not readonly because PopCurrentState replaces this builder and ParagraphUnitBuilder with
        /// the ones held by a saved state.
        /// </summary>
        internal SegmentBuilder SegmentBuilder;
        internal ParagraphUnitBuilder ParagraphUnitBuilder;
        internal ContextInformationBuilder ContextBuilder;
        internal MessageReporter MessageReporter;

        #endregion

        #region Public Methods

        /// <summary>
        /// Creation order matters: ContainersContext takes PropertiesContext, MessageReporter takes
        /// both, and ParagraphUnitBuilder takes the ContextBuilder created just before it. The
        /// messageReporter delegate is called only once, here.
        /// </summary>
        public MarkupBuilderBase(Func<IBilingualContentHandler> output, Func<IDocumentItemFactory> documentItem,
            Func<IBilingualContentMessageReporter> messageReporter)
        {
            _output = output;
            _documentItem = documentItem;
            // The properties factory always comes from whatever document item factory the delegate
            // returns at the time of the call.
            _properties = () => _documentItem().PropertiesFactory;
            _output = output;
            PropertiesContext = new PropertiesContext();
            ContainersContext = new ContainersContext(PropertiesContext);
            MessageReporter = new MessageReporter(PropertiesContext, ContainersContext, messageReporter());
            var properties = _properties();
            var documentItemFactory = _documentItem();
            ContextBuilder = new ContextInformationBuilder(documentItemFactory,
                properties, ContainersContext, PropertiesContext);
            ParagraphUnitBuilder = new ParagraphUnitBuilder(documentItemFactory, properties, ContainersContext,
                ContextBuilder, PropertiesContext);
            SegmentBuilder = new SegmentBuilder(documentItemFactory, properties, ContainersContext,
                PropertiesContext, MessageReporter);
        }

        /// <summary>
        /// Clears the per-unit state: the current unit and paragraph, sub units, offsets, the
        /// matching cache, restored keys and the invalid-target flag. It also resets the segment
        /// builder. It is called after every emitted unit.
        /// </summary>
        public void Reset()
        {
            ContainersContext.CurrentParagraphUnit = null;
            ContainersContext.CurrentParagraph = null;
            PropertiesContext.SubParagraphUnits.Clear();
            ContainersContext.SubElementOffsets.Clear();
            PropertiesContext.SourceSubParagraphsMatchingCache.Clear();
            PropertiesContext.RestoredSubUnitKeys.Clear();
            PropertiesContext.IsInvalidTargetState = false;
            SegmentBuilder.Reset();
        }

        #endregion

        #region Methods (internal)

        /// <summary>
        /// Does nothing when no paragraph unit is current. Otherwise the steps run in order: the
        /// count is written before emitting, the parent is emitted before its sub units, and Reset
        /// runs last because OutputSubParagraphUnits still reads the sub-unit list.
        /// </summary>
        internal virtual void OutputParagraphUnit()
        {
            if (ContainersContext.CurrentParagraphUnit == null)
            {
                return;
            }
            AddParagraphUnitCountInformation();
            ProcessCurrentParagraphUnit();
            OutputSubParagraphUnits();
            Reset();
        }

        private void AddParagraphUnitCountInformation()
        {
            // With two collected sub units, the primary context gets "subParagraphsCount" = "2".
            PrimaryContext().SetMetaData("subParagraphsCount", Convert.ToString(PropertiesContext.SubParagraphUnits.Count));
        }

        /// <summary>
        /// Adds the remaining target segments, reports errors if source and target segments don't
        /// line up, strips empty segments, and matches segments against the primary context. The
        /// target contents are emptied when the target was marked invalid, and the whole target is
        /// cleared when it is to be ignored. Only then is the unit emitted.
        /// </summary>
        private void ProcessCurrentParagraphUnit()
        {
            SegmentBuilder.AddRemainingTargetSegments();
            if (SegmentBuilder.SegmentsAreMismatched())
            {
                MessageReporter.PerformErrorActions();
            }
            SegmentBuilder.RemoveEmptySegmentAndAddWhitespaceMetadata();
            var primaryContextProps = PrimaryContext();
            SegmentBuilder.CheckSegmentsAndMatch(primaryContextProps);
            if (PropertiesContext.IsInvalidTargetState)
                SegmentBuilder.CleanTargetSegmentsContents();

            if (PropertiesContext.ShouldIgnoreTargetSegment)
            {
                // Clearing the target here means only the source reaches the output handler.
                ContainersContext.CurrentParagraphUnit.Target.Clear();
            }
            ProcessParagraphUnit(ContainersContext.CurrentParagraphUnit);
        }

        /// <summary>
        /// Index 0 is the "paragraph-unit" context that ParagraphUnitBuilder.CreateParagraphUnit
        /// inserts. This needs a current paragraph unit.
        /// </summary>
        protected IMetaDataContainer PrimaryContext()
        {
            return ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts[0];
        }

        #endregion

        #region Methods (protected)

        /// <summary>
        /// Shared by the main unit and the sub units: each one is added to PropertiesContext.list,
        /// checked by the segment builder, and then passed to a handler fetched fresh from the
        /// output delegate.
        /// </summary>
        protected void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            PropertiesContext.list.Add(paragraphUnit);
            SegmentBuilder.CheckSegmentsAndRemove(paragraphUnit);
            _output().ProcessParagraphUnit(paragraphUnit);
        }

        #endregion

        #region Private Methods

        private void OutputSubParagraphUnits()
        {
            foreach (var subUnit in PropertiesContext.SubParagraphUnits)
            {
                // A sub unit whose source text is empty or whitespace has its source and target
                // removed, but it is still emitted below.
                if (string.IsNullOrWhiteSpace(subUnit.Source.ToString()))
                {
                    SegmentBuilder.RemoveSourceAndTarget(subUnit);
                }
                ProcessParagraphUnit(subUnit);
            }
        }

        /// <summary>
        /// Copies this builder's position (the references themselves, not copies of the lists) into
        /// the given instance and pushes that instance onto ReferenceStates. It then starts a blank
        /// position with new empty collections, so nested content does not land in the outer unit
        /// or container.
        /// </summary>
        internal void PushCurrentState(MarkupBuilderBase markUpBuilderBase)
        {
            markUpBuilderBase.ContainersContext.SubElementOffsets = ContainersContext.SubElementOffsets;
            markUpBuilderBase.ContainersContext.CurrentParagraphUnit = ContainersContext.CurrentParagraphUnit;
            markUpBuilderBase.ContainersContext.CurrentContainer = ContainersContext.CurrentContainer;
            markUpBuilderBase.ContainersContext.CurrentParagraph = ContainersContext.CurrentParagraph;
            markUpBuilderBase.ContainersContext.PreviousContainers = ContainersContext.PreviousContainers;
            markUpBuilderBase.ContainersContext.XliffInheritedFormatting = ContainersContext.XliffInheritedFormatting;
            markUpBuilderBase.SegmentBuilder = SegmentBuilder;
            markUpBuilderBase.ParagraphUnitBuilder = ParagraphUnitBuilder;
            PropertiesContext.ReferenceStates.Push(markUpBuilderBase);
            
            ContainersContext.CurrentParagraphUnit = null;
            ContainersContext.CurrentContainer = null;
            ContainersContext.CurrentParagraph = null;
            ContainersContext.PreviousContainers = new Stack<IList<IAbstractMarkupData>>();
            ContainersContext.XliffInheritedFormatting = new XliffInheritedFormatting();
            ContainersContext.SubElementOffsets = new List<SubFlowLocation>();
        }

        /// <summary>
        /// Restores the position from the given saved instance, including its segment and
        /// paragraph-unit builders. This method does not touch ReferenceStates; the caller supplies
        /// the item.
        /// </summary>
        internal void PopCurrentState(MarkupBuilderBase referenceStateItem)
        {
            ContainersContext.CurrentParagraphUnit = referenceStateItem.ContainersContext.CurrentParagraphUnit;
            ContainersContext.CurrentContainer = referenceStateItem.ContainersContext.CurrentContainer;
            ContainersContext.CurrentParagraph = referenceStateItem.ContainersContext.CurrentParagraph;
            ContainersContext.PreviousContainers = referenceStateItem.ContainersContext.PreviousContainers;
            SegmentBuilder = referenceStateItem.SegmentBuilder;
            ParagraphUnitBuilder = referenceStateItem.ParagraphUnitBuilder;
            ContainersContext.SubElementOffsets = referenceStateItem.ContainersContext.SubElementOffsets;
            ContainersContext.XliffInheritedFormatting = referenceStateItem.ContainersContext.XliffInheritedFormatting;
        }

        /// <summary>
        /// ProcessCurrentParagraphUnit reads this flag to empty the target segments, and Reset
        /// clears it again.
        /// </summary>
        internal void SetTargetToInvalidState()
        {
            PropertiesContext.IsInvalidTargetState = true;
        }

        internal bool SourceContainsSubParagraphWith(TagMatching key)
        {
            return PropertiesContext.SourceSubParagraphsMatchingCache.ContainsKey(key);
        }

        /// <summary>
        /// Adds the current paragraph unit to the list under the key, creating the list on first
        /// use. Repeated calls with one key keep the units in call order.
        /// </summary>
        internal void PreserveSubParagraphUnit(TagMatching key)
        {
            if (PropertiesContext.SourceSubParagraphsMatchingCache.ContainsKey(key))
                PropertiesContext.SourceSubParagraphsMatchingCache[key].Add(ContainersContext.CurrentParagraphUnit);
            else
                PropertiesContext.SourceSubParagraphsMatchingCache.Add(key, new List<IParagraphUnit>() { ContainersContext.CurrentParagraphUnit});
        }

        /// <summary>
        /// Chooses the cached unit at the index equal to the number of restores done so far in this
        /// unit, counted across all keys, and falls back to the first unit when that index is past
        /// the end. For example, with two units under K, the first restore takes index 0, the next
        /// takes index 1, and a third takes index 2, which is missing, so it takes the first. An
        /// unknown key changes nothing and is not recorded.
        /// </summary>
        internal void RestoreSubParagraphUnit(TagMatching key)
        {
            List<IParagraphUnit> paragraphUnits;
            if (PropertiesContext.SourceSubParagraphsMatchingCache.TryGetValue(key, out paragraphUnits))
            {
                ContainersContext.CurrentParagraphUnit =
                    paragraphUnits.ElementAtOrDefault(PropertiesContext.RestoredSubUnitKeys.Count) ??
                    paragraphUnits.FirstOrDefault();
                PropertiesContext.RestoredSubUnitKeys.Add(key);
            }
        }
        #endregion

        #region Properties (protected)

        /// <summary>
        /// Calls the delegate on every get instead of caching the factory.
        /// </summary>
        protected IDocumentItemFactory DocumentItemFactory
        {
            get { return _documentItem(); }
        }

        protected IPropertiesFactory PropertiesFactory
        {
            get { return _properties(); }
        }

        #endregion

        #region Methods

        protected ISegmentPairProperties GetSegmentPairProperties()
        {
            return SegmentBuilder.GetSegmentPairProperties();
        }

        /// <summary>
        /// Assumes a current container is set.
        /// </summary>
        internal int NumberOfElementsInCurrentContainer()
        {
            return ContainersContext.CurrentContainer.Count;
        }

        #endregion

    }
}

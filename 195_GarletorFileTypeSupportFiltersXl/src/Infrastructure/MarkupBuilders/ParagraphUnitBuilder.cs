/*
 * Creates paragraph units and writes unit-level metadata into each unit's primary context. Every
 * new unit gets a "paragraph-unit" information context at index 0, whose default formatting comes
 * from the inherited XLIFF formatting in effect at creation. SetMetadata and the alt-trans setters
 * all write to that index-0 context, so they rely on the current unit having been created here.
 * AddSubElementPosition ties a text offset to the index of the sub paragraph unit it refers to.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal class ParagraphUnitBuilder : BaseBuilder
    {
        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly ContextInformationBuilder _contextBuilder;

        public ParagraphUnitBuilder(IDocumentItemFactory documentItemFactory,
            IPropertiesFactory propertiesFactory, ContainersContext containerContext,
            ContextInformationBuilder contextBuilder,
            PropertiesContext propertiesContext)
            : base(containerContext, propertiesContext)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propertiesFactory;
            _contextBuilder = contextBuilder;
        }

        /// <summary>
        /// The unit must be current before the context builder initialises. The paragraph is then
        /// switched to source, so the first content goes to the source side.
        /// </summary>
        internal virtual void AssignParagraphUnit()
        {
            ContainersContext.CurrentParagraphUnit = CreateParagraphUnit();
            _contextBuilder.InitializeContext();
            ContainersContext.SwitchParagraphToSource();
        }

        /// <summary>
        /// Replaces the unit's context properties and inserts the paragraph-unit context at index
        /// 0, making it the primary context read by SetMetadata and
        /// MarkupBuilderBase.PrimaryContext. The formatting is captured at creation time.
        /// </summary>
        internal IParagraphUnit CreateParagraphUnit(LockTypeFlags lockTypeFlags = LockTypeFlags.Unlocked)
        {
            var paragraphUnit = _documentItemFactory.CreateParagraphUnit(lockTypeFlags);
            paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
            var contextInfo = _propertiesFactory.CreateContextInfo("paragraph-unit");
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.DefaultFormatting = ContainersContext.XliffInheritedFormatting.ConvertToFormattingGroup();
            paragraphUnit.Properties.Contexts.Contexts.Insert(0, contextInfo);
            return paragraphUnit;
        }

        /// <summary>
        /// Writes to the primary context of the current unit, which must already exist.
        /// </summary>
        internal virtual void SetMetadata(string key, string value)
        {
            ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts[0].SetMetaData(key, value);
        }

        /// <summary>
        /// The alt-trans, match-quality and language setters only fix the key and all go through
        /// SetMetadata.
        /// </summary>
        internal virtual void SetTextFromSourceInsideAltTransMetadata(string text)
        {
            SetMetadata("alt-trans source", text);
        }

        internal virtual void SetTextFromTargetInsideAltTransMetadata(string text)
        {
            SetMetadata("alt-trans target", text);
        }

        internal void SetMatchQualityOnAltTransMetadata(string text)
        {
            SetMetadata("match-quality", text);
        }

        internal void SetLanguageOnAltTransMetadata(string text)
        {
            SetMetadata("language", text);
        }

        /// <summary>
        /// Takes the last unit cached under the key, which is the one preserved most recently, or
        /// null when the key is absent. An offset is recorded only when an index is found.
        /// </summary>
        internal virtual void AddSubElementPosition(TagMatching key, int textOffset)
        {
            List<IParagraphUnit> paragraphUnits;
            PropertiesContext.SourceSubParagraphsMatchingCache.TryGetValue(key, out paragraphUnits);
            var paraUnit = paragraphUnits != null ? paragraphUnits.ElementAtOrDefault(paragraphUnits.Count - 1) : null;
            int? paraUnitIndex;
            TryGetSubParagraphUnitIndex(paraUnit, out paraUnitIndex);
            if (paraUnitIndex != null)
            {
                ContainersContext.SubElementOffsets.Add(new SubFlowLocation(textOffset, paraUnitIndex.Value));
            }
        }

        /// <summary>
        /// In a source paragraph the index is the current number of sub units, which is the slot
        /// the next sub unit will take; with three already collected it is 3, whatever the cache
        /// holds. In a target paragraph it is the cached unit's position in SubParagraphUnits, and
        /// it stays null if that unit is not in the list.
        /// </summary>
        private void TryGetSubParagraphUnitIndex(IParagraphUnit paragraphUnit, out int? index)
        {
            index = null;
            if (ContainersContext.CurrentParagraph.IsSource)
            {
                index = PropertiesContext.SubParagraphUnits.Count;
                return;
            }
            if (PropertiesContext.SubParagraphUnits.Contains(paragraphUnit))
            {
                index = PropertiesContext.SubParagraphUnits.IndexOf(paragraphUnit);
            }
        }

        /// <summary>
        /// The length context is appended after the primary context, so index 0 is unchanged.
        /// </summary>
        internal void AssignLengthInformationContextInfo(string max, string min)
        {
            ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts.Add(_contextBuilder.CreateLengthInformationContextInfo(max, min));
        }
    }
}

/*
 * Writes back the MIF entities around an element's begin and end markers, swapping in translated
 * attribute values. At an element begin it writes either the single entity at that location or, if
 * a PrefixEnd entity comes before any region-breaking entity, everything up to it. Element ends
 * work backwards in the same way to a SuffixBegin. Only the begin side goes through
 * WriteEntitiesWithTranslatedAttributes. There, each AttrValue at the current attribute paragraph
 * location is replaced by that paragraph's published text, and the context then moves to its next
 * paragraph.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
	internal class ElementsWriterService
	{
		private readonly ParagraphUnitContext _paragraphUnitContext;
		private readonly EntityWriter _entityWriter;
		private readonly ParagraphTextVisitor _paragraphTextVisitor;
		private readonly INativeOutputFileProperties _outputProperties;
		private readonly ElementAttributeParagraphsContext _elementAttributeParagraphsContext;

		public ElementsWriterService(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter, ParagraphTextVisitor paragraphTextVisitor,
			INativeOutputFileProperties outputProperties, ElementAttributeParagraphsContext elementAttributeParagraphsContext)
		{
			_paragraphUnitContext = paragraphUnitContext;
			_entityWriter = entityWriter;
			_paragraphTextVisitor = paragraphTextVisitor;
			_outputProperties = outputProperties;
			_elementAttributeParagraphsContext = elementAttributeParagraphsContext;
		}

		public void CopyEntitiesForElementBegin(EntityLocation elementBeginLocation)
		{
			// Null means no prefix section, so only the leaf or collection starting at the begin
			// location is written.
			var prefixSectionEndIfAny = FindEndOfPrefixSectionIfAny(elementBeginLocation);
			var entitiesToWrite = prefixSectionEndIfAny == null
				? _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(elementBeginLocation)
				: _paragraphUnitContext.CollectedEntitiesInRange(elementBeginLocation, prefixSectionEndIfAny);
			WriteEntitiesWithTranslatedAttributes(entitiesToWrite);
		}

		public void CopyEntitiesForElementEnd(EntityLocation elementEndLocation)
		{
			var suffixSectionBeginIfAny = FindStartOfSuffixIfAny(elementEndLocation);
			var entitiesToWrite = suffixSectionBeginIfAny == null
				? _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(elementEndLocation)
				: _paragraphUnitContext.CollectedEntitiesInRange(suffixSectionBeginIfAny, elementEndLocation);
			_entityWriter.WriteEntitiesFollowedByNewLine(entitiesToWrite);
		}

		private EntityLocation FindEndOfPrefixSectionIfAny(EntityLocation elementBeginLocation)
		{
			// SkipWhile drops entities up to and including the begin location, so the search
			// starts at the first entity after it in collection order.
			var entitiesAfterElementBegin = _paragraphUnitContext.CollectedEntities.SkipWhile(e => e.Location.CompareTo(elementBeginLocation) <= 0);
			return FirstAffixLocationWithEntityNameIfAny(entitiesAfterElementBegin, "PrefixEnd");
		}

		private EntityLocation FindStartOfSuffixIfAny(EntityLocation elementEndLocation)
		{
			// Reversing makes the search walk backwards from the last entity before the end
			// location.
			var entitiesBeforeElementEnd = _paragraphUnitContext.CollectedEntities.AsEnumerable().Reverse().SkipWhile(e => e.Location.CompareTo(elementEndLocation) >= 0);
			return FirstAffixLocationWithEntityNameIfAny(entitiesBeforeElementEnd, "SuffixBegin");
		}

		private EntityLocation FirstAffixLocationWithEntityNameIfAny(IEnumerable<MifEntity> entities, string entityName)
		{
			foreach (var entity in entities)
			{
				if (entity.Name == entityName)
				{
					return entity.Location;
				}
				// A region-breaking entity met first ends the search, so the affix counts as
				// absent and null is returned.
				if (MifConstants.Elements.EntitiesThatBreakPrefixOrSuffixRegion.Contains(entity.Name))
				{
					break;
				}
			}
			return null;
		}

		public void WriteEntitiesWithTranslatedAttributes(IEnumerable<MifEntity> entities)
		{
			foreach (var entity in entities)
			{
				// Matching on location ties an AttrValue to the paragraph unit the context
				// currently points at; any other AttrValue is copied unchanged.
				if (entity.Name == "AttrValue" && entity.Location.Equals(_elementAttributeParagraphsContext.CurrentParagraphUnitLocation))
				{
					WriteAttrValueFromParagraphUnit();
				}
				else
				{
					_entityWriter.WriteEntity(entity);
				}
			}
			// One line feed follows the whole batch.
			_entityWriter.WriteLineFeed();
		}

		private void WriteAttrValueFromParagraphUnit()
		{
			var paragraphContentToPublish = _elementAttributeParagraphsContext.GetParagraphContentToPublish(_outputProperties);
			var paragraphText = _paragraphTextVisitor.CollectParagraphText(paragraphContentToPublish);
			// EscapeForMif's optional flag defaults to true, so numeric escapes are applied too.
			_entityWriter.WriteQuotedLeafTag("AttrValue", paragraphText.EscapeForMif());
			// The context moves on to its next paragraph only after its current text has been
			// written.
			_elementAttributeParagraphsContext.GoToNextParagraph();
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	/// <summary>
	/// Turns the buffered entities of one paragraph into a paragraph unit, then sends it and its
	/// sub-paragraphs to the content handler.
	/// </summary>
	internal class ParagraphUnitOutputService
	{
		#region members
		private readonly Func<IDocumentItemFactory> _documentItemFactory;
		private readonly Func<IBilingualContentHandler> _contentHandler;
		private readonly DocxParserContext _docxParserContext;
		private readonly ContextInformationParserContext _contextInformationParserContext;
		private readonly IDispatcher _dispatcher;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly LocationDetailsService _locationDetailsService;
		#endregion

		#region constructor
		public ParagraphUnitOutputService(Func<IDocumentItemFactory> documentItemFactory, Func<IBilingualContentHandler> contentHandler, DocxParserContext docxParserContext,
			ContextInformationParserContext contextInformationParserContext, IDispatcher dispatcher, EntityScopeContext entityScopeContext,
			LocationDetailsService locationDetailsService)
		{
			_documentItemFactory = documentItemFactory;
			_contentHandler = contentHandler;
			_docxParserContext = docxParserContext;
			_contextInformationParserContext = contextInformationParserContext;
			_dispatcher = dispatcher;
			_entityScopeContext = entityScopeContext;
			_locationDetailsService = locationDetailsService;
		}
		#endregion

		/// <summary>
		/// The units the current content handler has collected, when it collects them (the handler
		/// of a field, a table, a note...); the main output keeps none.
		/// </summary>
		public virtual List<IParagraphUnit> ContentHandlerParagraphUnits =>
			(_contentHandler() as ContentHandlers.BilingualContentHandler)?.ParagraphUnits ?? new List<IParagraphUnit>();

		public virtual void Output()
		{
			// With no buffered entities there is nothing to emit, and the clear step would fail
			// because it reads the last entity.
			if (_docxParserContext.Entities.Count == 0)
			{
				return;
			}

			// A paragraph without markup is dropped, but the buffers are still reset so its
			// entities do not leak into the next paragraph.
			if (!_docxParserContext.ParagraphHasMarkup())
			{
				ClearBuffersAndPreserveLastProcessedEntity();
				_dispatcher.Publish(new ParagraphSkipped());

				return;
			}

			// The unit is created before the items are moved in, because creation reads the
			// sub-paragraph count that the final clear resets.
			var paragraphUnit = CreateParagraphUnit();

			AddProcessedElements(paragraphUnit);
			AddMetaData(paragraphUnit);
			AddContextFormatting(paragraphUnit);
			SetParagraphAlignment(paragraphUnit);

			DirectOutput(paragraphUnit);
			// The parent goes out first so that sub-paragraphs follow it in output order.
			OutputSubParagraphs(paragraphUnit, _docxParserContext.SubparagraphUnits);

			// This runs last because it clears the sub-paragraph list that was just emitted and
			// the metadata read above.
			ClearBuffersAndPreserveLastProcessedEntity();
		}

		private void AddMetaData(IParagraphUnit paragraphUnit)
		{
			foreach (var metaDataKey in _docxParserContext.GetAllParagraphMetaData())
			{
				SetMetaDataOnParagraph(paragraphUnit, metaDataKey, _docxParserContext.GetMetaDataFromParagraph(metaDataKey));
			}

			// Metadata already taken from the paragraph wins over the raw property text.
			if (!MetaDataContainsKeyOnParagraph(paragraphUnit, "ParagraphFormatting"))
			{
				SetMetaDataOnParagraph(paragraphUnit, "ParagraphFormatting", _docxParserContext.ParagraphProperties.ToString());
			}

			if (!string.IsNullOrEmpty(_docxParserContext.DocumentFileMeta))
			{
				SetMetaDataOnParagraph(paragraphUnit, _docxParserContext.DocumentFileMeta, "word\\document.xml");
			}

			var headerOrFooterFileMeta = _docxParserContext.HeaderOrFooterFileMeta;
			if (!string.IsNullOrEmpty(headerOrFooterFileMeta.Key))
			{
				SetMetaDataOnParagraph(paragraphUnit, _docxParserContext.HeaderOrFooterFileMeta.Key, _docxParserContext.HeaderOrFooterFileMeta.Value);
			}

		}

		private void AddProcessedElements(IParagraphUnit paragraphUnit)
		{
			_docxParserContext.MoveAllItemsFromParagraph(paragraphUnit.Source);
			_docxParserContext.ClearParagraph();
		}

		private void AddContextFormatting(IParagraphUnit paragraphUnit)
		{
			paragraphUnit.DefaultContext().DefaultFormatting = _docxParserContext.ParagraphFormatting;
		}

		private void SetParagraphAlignment(IParagraphUnit paragraphUnit)
		{
			if (_docxParserContext.HasRightToLeftAlignment)
			{
				paragraphUnit.Source.TextDirection = Framework.Direction.RightToLeft;
			}
		}

		private void OutputSubParagraphs(IParagraphUnit paragraphUnit, IEnumerable<IParagraphUnit> subParagraphUnits)
		{
			if (subParagraphUnits == null)
			{
				return;
			}

			foreach (var subParagraphUnit in subParagraphUnits)
			{
				// Structure-locked and illustration sub-paragraphs keep their own context and
				// structure.
				if (SubParagraphLockTypeIsNotStructure(subParagraphUnit) && subParagraphUnit.GetDefaultContextMetadata("IllustrationParagraph") == null)
				{
					AddParentContextAndStructureInformationToSubParagraphUnit(subParagraphUnit, paragraphUnit);
				}

				DirectOutput(subParagraphUnit);
			}
		}

		private bool SubParagraphLockTypeIsNotStructure(IParagraphUnit subParagraph)
		{
			return subParagraph.Properties.LockType != LockTypeFlags.Structure;
		}

		public virtual void DirectOutput(IParagraphUnit paragraphUnit)
		{
			_dispatcher.Publish(new ParagraphUnitProcessed(paragraphUnit));
			_contentHandler().ProcessParagraphUnit(paragraphUnit);
		}

		private IParagraphUnit CreateParagraphUnit()
		{
			var paragraphUnit = _documentItemFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);

			AddLocationDetailsToParagraphUnit(paragraphUnit);
			AddCurrentContextInfoToParagraphUnit(paragraphUnit);
			AddCurrentStructureInfoToParagraphUnit(paragraphUnit);

			return paragraphUnit;
		}

		/// <summary>
		/// When location details are requested, the paragraph metadata buffers are also applied to
		/// the structure unit.
		/// </summary>
		public virtual void OutputStructureParagraphUnitAndSubParagraphsUnits(IParagraphUnit structureParagraphUnit, IEnumerable<IParagraphUnit> subParagraphUnits = null, bool addLocationDetailsMetaData = false)
		{
			AddCurrentContextInfoToParagraphUnit(structureParagraphUnit);
			AddCurrentStructureInfoToParagraphUnit(structureParagraphUnit);

			if (addLocationDetailsMetaData)
			{
				_locationDetailsService.AddStructureLocationDetailsMetaData(structureParagraphUnit);
				AddMetaData(structureParagraphUnit);
			}

			DirectOutput(structureParagraphUnit);
			OutputSubParagraphs(structureParagraphUnit, subParagraphUnits);
		}

		private void AddLocationDetailsToParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// The contexts collection is created on demand, and the later context and structure
			// steps rely on it being set here.
			if (paragraphUnit.Properties.Contexts == null)
			{
				paragraphUnit.Properties.Contexts = _documentItemFactory().PropertiesFactory.CreateContextProperties();
			}

			IContextInfo contextInfo = GetContextInfoWithLocationDetails();
			SetSubParagraphUnitCountMetadata(contextInfo);

			paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
		}

		private IContextInfo GetContextInfoWithLocationDetails()
		{
			// A previous w:sdt scope means the paragraph sits in a content control, which has its
			// own location details.
			if (_entityScopeContext.PreviousScope("w:sdt") == null)
			{
				return _locationDetailsService.CreateContextInfoWithLocationDetails();
			}

			return _locationDetailsService.CreateContextInfoWithContentControlLocationDetails();
		}

		private void AddCurrentContextInfoToParagraphUnit(IParagraphUnit paragraphUnit)
		{
			IList<IContextInfo> contextInfos = _contextInformationParserContext.ContextInformations;

			contextInfos = EliminateUnnecessaryParagraphContextInformation(contextInfos);

			// The walk goes from innermost to outermost. The innermost context is always kept,
			// while outer heading, title and subtitle contexts are skipped, so a heading only
			// counts when it is the paragraph's own context. For example, with [heading, table,
			// paragraph], paragraph and table are kept and heading is dropped.
			for (int i = contextInfos.Count - 1; i >= 0; --i)
			{
				IContextInfo contextInfo = contextInfos[i];

				if (i == contextInfos.Count - 1)
				{
					paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
					continue;
				}
 
				if (ContextInformationIsNotParent(contextInfo))
			    {
			        paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
			    }
			}
		}

		private bool ContextInformationIsNotParent(IContextInfo currentContextInformation)
		{
			// Heading, title and subtitle contexts count as parents and are not inherited.
			return currentContextInformation.ContextType != "x-tm-heading" && currentContextInformation.ContextType != "garletor:title" &&
					currentContextInformation.ContextType != "Subtitle";
		}

		private void AddCurrentStructureInfoToParagraphUnit(IParagraphUnit paragraphUnit)
		{
			paragraphUnit.Properties.Contexts.StructureInfo = _contextInformationParserContext.CurrentStructureInformation;
		}

		private void AddParentContextAndStructureInformationToSubParagraphUnit(IParagraphUnit subParagraphUnit, IParagraphUnit paragraphUnit)
		{
			IStructureInfo subParagraphUnitStructureInfo = subParagraphUnit.Properties.Contexts.StructureInfo;

			if (subParagraphUnitStructureInfo == null)
			{
				return;
			}

			IStructureInfo subParagraphUnitStructureInfoParent = subParagraphUnitStructureInfo.ParentStructure;
			IStructureInfo structureInfo = paragraphUnit.Properties.Contexts.StructureInfo;
			// Without a parent structure for the current paragraph there is nothing to link to.
			IStructureInfo parentStructureInfo = _contextInformationParserContext.GetParentStructureInformation(structureInfo);

			if (parentStructureInfo == null)
			{
				return;
			}

			// A sub-paragraph with no parent structure inherits the parent's contexts. Otherwise
			// its root is found so the link is set at the top of its chain.
			if (subParagraphUnitStructureInfo.ParentStructure == null)
		    {
				AddParentContextInformationToSubParagraphUnit(subParagraphUnit, paragraphUnit);
		    }
            else
            {
				subParagraphUnitStructureInfo = GetHighestParent(subParagraphUnitStructureInfo);
            }

			// When the root differs from the direct parent, the chain is already anchored
			// somewhere else and is left alone.
			if (subParagraphUnitStructureInfoParent != null && !subParagraphUnitStructureInfo.Equals(subParagraphUnitStructureInfoParent))
			{
				return;
			}

			IStructureInfo currentRootStructureInformation = _contextInformationParserContext.CurrentRootStructureInformation;

			// The current root is never given a parent, which would create a cycle.
			if (currentRootStructureInformation != null && subParagraphUnitStructureInfo.Equals(currentRootStructureInformation))
			{
				return;
			}

		    subParagraphUnitStructureInfo.ParentStructure = parentStructureInfo;
		}

		private void AddParentContextInformationToSubParagraphUnit(IParagraphUnit subParagraphUnit, IParagraphUnit paragraphUnit)
		{
			IList<IContextInfo> currentContextInfos = paragraphUnit.Properties.Contexts.Contexts;
			IList<IContextInfo> subParagraphUnitContextInfos = subParagraphUnit.Properties.Contexts.Contexts;

			//Starts with index 1 because every paragraph has garletor:paragraph context info
			for (int i = 1; i < currentContextInfos.Count; ++i)
			{
				IContextInfo contextInfo = currentContextInfos[i];
				
				if (ContextInformationIsNotParent(contextInfo))
				{
					subParagraphUnitContextInfos.Add(contextInfo);
				}
			}
		}

		private IStructureInfo GetHighestParent(IStructureInfo structureInfo)
        {
	        while (structureInfo.ParentStructure != null)
	        {
		        structureInfo = structureInfo.ParentStructure;
	        }

	        return structureInfo;
        }

		private List<IContextInfo> EliminateUnnecessaryParagraphContextInformation(IEnumerable<IContextInfo> contextInfos)
		{
			if (_contextInformationParserContext.IsCurrentContextInformationOfType("garletor:paragraph"))
			{
				// When the current context is a paragraph, only that one context is kept, and it
				// is null if none matches. Otherwise every paragraph context is stripped.
				return new List<IContextInfo>() { contextInfos.FirstOrDefault(contextInfo => contextInfo.ContextType == "garletor:paragraph") };
			}

			return new List<IContextInfo>(contextInfos.Where(contextInfo => contextInfo.ContextType != "garletor:paragraph"));
		}

		private void ClearBuffersAndPreserveLastProcessedEntity()
		{
			_docxParserContext.ClearParagraphMetaData();

			//preserve last processed entity
			var lastItem = _docxParserContext.Entities.Last();
			_docxParserContext.Entities.Clear();
			_docxParserContext.SubparagraphUnits.Clear();
			_docxParserContext.ParagraphProperties = new System.Text.StringBuilder();

			_docxParserContext.Entities.Add(lastItem);
			_docxParserContext.HasRightToLeftAlignment = false;
		}

		private void SetSubParagraphUnitCountMetadata(IContextInfo contextInfo)
		{
			int subParagraphUnitCount = _docxParserContext.SubparagraphUnits.Count;

			// The count is written only when there are sub-paragraphs, for example "2" for two of
			// them.
			if (subParagraphUnitCount > 0)
			{
				contextInfo.SetMetaData("SubParagraphUnitCount", Convert.ToString(subParagraphUnitCount));
			}
		}

		private bool MetaDataContainsKeyOnParagraph(IParagraphUnit paragraphUnit, string key)
		{
			return paragraphUnit.DefaultContextContainsMetadata(key);
		}

		private void SetMetaDataOnParagraph(IParagraphUnit paragraphUnit, string key, string value)
		{
			paragraphUnit.SetDefaultContextMetadata(key, value);
		}
	}
}

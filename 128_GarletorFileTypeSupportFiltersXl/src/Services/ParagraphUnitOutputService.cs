using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Gives the paragraph unit of the unit just read to the output: with the contexts and document
	/// structure it is in, what the writer needs of it as metadata (its segment count, the notes its
	/// comment markers reference, the highest custom ids), and its segments locked when the unit is
	/// not to be translated.
	/// </summary>
	internal class ParagraphUnitOutputService : IParagraphUnitOutputService
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IContextInfoContext _contextInfoContext;
		private readonly IStructureInfoContext _structureInfoContext;
		private readonly INotesReferencesContext _notesReferencesContext;
		private readonly ICustomIdParserContext _customIdParserContext;
		private readonly Func<IBilingualContentHandler> _output;

		public ParagraphUnitOutputService(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IContextInfoContext contextInfoContext, IStructureInfoContext structureInfoContext,
			INotesReferencesContext notesReferencesContext, ICustomIdParserContext customIdParserContext, Func<IBilingualContentHandler> output)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_contextInfoContext = contextInfoContext;
			_structureInfoContext = structureInfoContext;
			_notesReferencesContext = notesReferencesContext;
			_customIdParserContext = customIdParserContext;
			_output = output;
		}

		public void OutputCurrentParagraphUnit()
		{
			var paragraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;
			if (paragraphUnit == null)
			{
				return;
			}

			_paragraphUnitBuilderContext.AddMetadata("SegmentCountInSourceUnit", paragraphUnit.Source.AllSubItems.OfType<ISegment>().Count().ToString());
			_paragraphUnitBuilderContext.AddMetadata("ReferencedNotesIds", _notesReferencesContext.BuildReferencedNotesIdsMetaDataValue());
			_paragraphUnitBuilderContext.AddMetadata("CanResegment", _paragraphUnitBuilderContext.CanResegment.ToString());
			foreach (var element in _customIdParserContext.ElementsWhichSupportCustomIndex)
			{
				_paragraphUnitBuilderContext.AddMetadata(element, _customIdParserContext.GetLastCustomIdForXliffElement(element).ToString());
			}

			var contexts = paragraphUnit.Properties.Contexts;
			foreach (var contextInfo in _contextInfoContext.EnumerateContexts())
			{
				contexts.Contexts.Add(contextInfo);
			}

			contexts.StructureInfo = _structureInfoContext.StructureInfo;
			paragraphUnit.Source.TextDirection = _paragraphUnitBuilderContext.SourceTextDirection;
			paragraphUnit.Target.TextDirection = _paragraphUnitBuilderContext.TargetTextDirection;

			if (_paragraphUnitBuilderContext.IsUnitLocked)
			{
				foreach (var segmentPair in paragraphUnit.SegmentPairs)
				{
					segmentPair.Properties.IsLocked = true;
				}
			}

			_output().ProcessParagraphUnit(paragraphUnit);
		}
	}
}

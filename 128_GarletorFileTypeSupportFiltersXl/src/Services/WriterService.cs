/*
 * Writes paragraph units back into the document. Initialize hands the files to the notes context
 * first. WriteContent then skips paragraph units without a unit id and sets up the unit contexts.
 * It sends every content pair to the markup events publisher, turns the unit's comments into
 * notes, has the context initializer drop notes no longer referenced, and runs each validator.
 * Per-unit state lives in the shared unit notes and unit builder contexts.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Writes the content of paragraph units back into the units of the original document: each
	/// unit's segments and ignorables are made again from its paragraph unit, its comments become its
	/// notes, and the comments of the file the notes of the file.
	/// </summary>
	internal class WriterService : IWriterService
	{
		private readonly IContextInitializerService _contextInitializerService;
		private readonly IContentPairCollector _contentPairCollector;
		private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
		private readonly IUnitNotesContext _unitNotesContext;
		private readonly IUnitBuilderContext _unitBuilderContext;
		private readonly IEnumerable<ICustomValidator> _validators;

		public WriterService(IContextInitializerService contextInitializerService, IContentPairCollector contentPairCollector, IMarkupDataEventsPublisher markupDataEventsPublisher,
			IUnitNotesContext unitNotesContext, IUnitBuilderContext unitBuilderContext, IEnumerable<ICustomValidator> validators)
		{
			_contextInitializerService = contextInitializerService;
			_contentPairCollector = contentPairCollector;
			_markupDataEventsPublisher = markupDataEventsPublisher;
			_unitNotesContext = unitNotesContext;
			_unitBuilderContext = unitBuilderContext;
			_validators = validators;
		}

		public void Initialize(IList<File> files)
		{
			_contextInitializerService.InitializeNotesContext(files);
		}

		public void WriteFileComments(ICommentProperties commentProperties)
		{
			// Null comment properties mean the file gets no notes from here.
			if (commentProperties == null)
			{
				return;
			}

			foreach (var comment in commentProperties.Comments)
			{
				_markupDataEventsPublisher.VisitComment(comment);
			}
		}

		/// <summary>
		/// A paragraph unit that stands for no unit of the document (structure) writes nothing.
		/// </summary>
		public void WriteContent(IParagraphUnit paragraphUnit, XliffDocument xliffDocument)
		{
			var contexts = paragraphUnit.Properties.Contexts?.Contexts;
			// Structure paragraph units, ones without contexts, and ones whose default context
			// lacks UnitId metadata are all skipped before any context is touched.
			if (paragraphUnit.IsStructure || contexts == null || contexts.Count == 0 || !paragraphUnit.DefaultContextContainsMetadata("UnitId"))
			{
				return;
			}

			_contextInitializerService.InitializeContexts(paragraphUnit, xliffDocument);
			// Recorded before the pairs are visited, so the visitors can read it for this unit.
			_unitBuilderContext.CurrentParagraphUnitHasSegments = paragraphUnit.Source.OfType<ISegment>().Any();

			foreach (var contentPair in _contentPairCollector.Collect(paragraphUnit))
			{
				if (contentPair is SegmentContentPair segmentContentPair)
				{
					_markupDataEventsPublisher.VisitSegmentContentPair(segmentContentPair);
				}
				else
				{
					// Any pair that is not a segment pair is cast to an out-of-segment pair.
					_markupDataEventsPublisher.VisitOutOfSegmentContentPair((OutOfSegmentContentPair)contentPair);
				}
			}

			if (paragraphUnit.Properties.Comments != null)
			{
				foreach (var comment in paragraphUnit.Properties.Comments.Comments)
				{
					// Comments are added only after all content is visited; each gets a new note
					// id from the unit notes context, chosen so that it takes no existing note's
					// id.
					_unitNotesContext.AddNote(comment.Text, comment.Severity);
				}
			}

			_contextInitializerService.RemoveNoLongerReferencedNotes();
			foreach (var validator in _validators)
			{
				// Validators run last, on the finished unit, in the order they were injected.
				validator.Validate(paragraphUnit);
			}
		}
	}
}

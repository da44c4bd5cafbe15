/*
 * Turns the collected markup of one threaded comment into a paragraph unit and passes it to the
 * bilingual content handler. OutputParagraphUnitContent creates a comment-typed context and builds
 * the unit from it. It attaches the stored parent contexts and a structure info derived from the
 * current one, then moves the container's items into the unit's source. Finally it tags the unit
 * with the comment file name and cell reference from ThreadedCommentTextContext and hands it on,
 * so both contexts must already describe this comment.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentParagraphUnitOutputService
	{
		/// <summary>
		/// A factory rather than a handler, so the handler is obtained on each output call instead
		/// of at construction.
		/// </summary>
		private readonly Func<IBilingualContentHandler> _contentHandler;
		private readonly ThreadedCommentTextContext _threadedCommentTextContext;
		private readonly ContextInfoContext _contextInfoContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public ThreadedCommentParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler,
			ThreadedCommentTextContext threadedCommentTextContext,
			ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService)
		{
			this._contentHandler = contentHandler;
			_threadedCommentTextContext = threadedCommentTextContext;
			_contextInfoContext = contextInfoContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public void OutputParagraphUnitContent(IAbstractMarkupDataContainer container)
		{
			var contextInfo = BuildContextInfo();

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);

			SetParentContextInformation(paragraphUnit);

			SetStructureInfo(contextInfo, paragraphUnit);

			container.MoveAllItemsTo(paragraphUnit.Source);

			SetMetadata(paragraphUnit);

			_contentHandler().ProcessParagraphUnit(paragraphUnit);
		}

		private IContextInfo BuildContextInfo()
		{
			return _garletorFrameworkService.CreateContextInfo("garletor:comment");
		}

		private void SetStructureInfo(IContextInfo contextInfo, IParagraphUnit paragraphUnit)
		{
			// Derived from the comment context info and ContextInfoContext.CurrentStructureInfo,
			// so that context must be positioned on the enclosing structure before this call.
			var structureInfo = _garletorFrameworkService.StructureInfo(contextInfo, true,
				_contextInfoContext.CurrentStructureInfo);
            var paragraphUnitContexts = paragraphUnit.Properties.Contexts;
            paragraphUnitContexts.StructureInfo = structureInfo;
		}

		private void SetParentContextInformation(IParagraphUnit paragraphUnit)
		{
			_contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
		}

		private void SetMetadata(IParagraphUnit paragraphUnit)
		{
			paragraphUnit.SetDefaultContextMetadata(ThreadedCommentsConstants.ThreadedCommentFileNameMetaKey, _threadedCommentTextContext.CurrentCommentFileName);
			// Throws NullReferenceException if ThreadedCommentTextContext has no current cell
			// reference.
			paragraphUnit.SetDefaultContextMetadata("CellReferenceComment", _threadedCommentTextContext.CurrentCellReference.FullReference);
		}
	}
}

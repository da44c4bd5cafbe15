/*
 * Holds back one paragraph unit at a time before passing it to the bilingual content handler, so
 * later input can still change it. Comments queued by AddComment are attached to the next unit
 * that becomes buffered. Flush attaches any remaining comments and sends the last unit. Initialize
 * must run before anything else, because it creates the comment queue and sets the handler. When
 * line-break removal is enabled, each '\n' in text items at any depth becomes a space just before
 * output.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services
{
	internal class GarletorOutputService
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private IPersistentFileConversionProperties _conversionProperties;
		private IBilingualContentHandler _contentHandler;
		private List<string> _pendingComments;
		private bool _removeLineBreaksFromText;

		public IParagraphUnit BufferedParagraphUnit { get; private set; }

		public GarletorOutputService(GarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		public void Initialize(IBilingualContentHandler contentHandler, IPersistentFileConversionProperties conversionProperties, bool removeLineBreaksFromText)
		{
			_contentHandler = contentHandler;
			_conversionProperties = conversionProperties;
			_pendingComments = new List<string>();
			_removeLineBreaksFromText = removeLineBreaksFromText;
		}

		/// <summary>
		/// Stores the <code>paragraphUnit</code> in a local member. That way "empty lines" can be added 
		/// to the <code>paragraphUnit</code> before it gets flushed to the <code>IBilingualContentHandler</code>.
		///
		///  When a new <code>paragraphUnit</code> is given for storage, the (old) <code>paragraphUnit</code> will be forwarded
		///  to the <code>IBilingualContentHandler</code>.
		/// </summary>
		/// <param name="paragraphUnit"></param>
		public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// The previous unit is sent first, so the handler receives units in the order they
			// were given. Pending comments then go on the new unit.
			OutputBufferedParagraph();
			BufferedParagraphUnit = paragraphUnit;
			AddPendingCommentsToBufferedParagraph();
		}

		public void AddComment(string commentText)
		{
			_pendingComments.Add(commentText);
		}

		public void SetConversionMetadata(string key, string value)
		{
			_conversionProperties.SetMetaData(key, value);
		}

		public void Flush()
		{
			AddPendingCommentsToBufferedParagraph();
			OutputBufferedParagraph();
		}

		private void OutputBufferedParagraph()
		{
			if (BufferedParagraphUnit == null)
			{
				return;
			}
			
			if (_removeLineBreaksFromText)
			{
				ReplaceLineFeedsInTextInstances(BufferedParagraphUnit.Source);
			}

			_contentHandler.ProcessParagraphUnit(BufferedParagraphUnit);
			// Clearing the buffer stops a later Flush or ProcessParagraphUnit from sending the
			// same unit again.
			BufferedParagraphUnit = null;
		}

		private void AddPendingCommentsToBufferedParagraph()
		{
			// With an empty queue, BufferedParagraphUnit is never read, so this also returns
			// quietly when no unit is buffered.
			if (_pendingComments.Count == 0)
			{
				return;
			}

			var paragraphUnitProperties = BufferedParagraphUnit.Properties;
			// Comment properties are created on first use and reused for every later comment on
			// this unit.
			if (paragraphUnitProperties.Comments == null)
			{
				paragraphUnitProperties.Comments = _garletorFrameworkService.CreateCommentProperties();
			}

			foreach (var commentText in _pendingComments)
			{
				paragraphUnitProperties.Comments.Add(_garletorFrameworkService.CreateComment(commentText));
			}

			_pendingComments.Clear();
		}

		private void ReplaceLineFeedsInTextInstances(IAbstractMarkupDataContainer container)
		{
			foreach (var abstractMarkupData in container)
			{
				if (abstractMarkupData is IText textObject)
				{
					// Example: "Hello\nworld" becomes "Hello world", and the text length stays the
					// same.
					textObject.Properties.Text = textObject.Properties.Text.Replace('\n', ' ');
				}
				else if (abstractMarkupData is IAbstractMarkupDataContainer childContainer)
				{
					// Recurses into nested containers so that text inside them is rewritten as
					// well.
					ReplaceLineFeedsInTextInstances(childContainer);
				}
			}
		}
	}
}

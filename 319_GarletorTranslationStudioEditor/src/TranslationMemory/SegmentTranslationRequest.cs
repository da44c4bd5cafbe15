/*
 * Carries one segment pair and its context pairs into a lookup. The settings and document
 * properties are read through the document on every access, not copied.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Asks the document's translation provider for the matches of one segment pair of the document.
	/// </summary>
	internal class SegmentTranslationRequest : ITranslationRequest
	{
		public SegmentTranslationRequest(ITranslatableDocument document, ISegmentPair segments, ISegmentPair[] contextSegments)
		{
			Document = document;
			DocumentSegments = segments;
			ContextDocumentSegments = contextSegments;
		}

		public ITranslatableDocument Document { get; }

		public ISegmentPair DocumentSegments { get; }

		public ISegmentPair[] ContextDocumentSegments { get; }

		public Garletor.Core.Settings.ISettingsBundle SettingsBundle => Document.Descriptor.Settings;

		/// <summary>
		/// Null when there is no document or no native bilingual document.
		/// </summary>
		public IDocumentProperties DocumentProperties => Document?.NativeBilingualDocument?.DocumentProperties;
	}
}

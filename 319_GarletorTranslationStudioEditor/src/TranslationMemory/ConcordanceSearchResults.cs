using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// One concordance search of the document's translation provider: the text (or segment) searched, in the
	/// memories' source or target, and the units found.
	/// </summary>
	internal class ConcordanceSearchResults : IConcordanceSearchResults
	{
		public ConcordanceSearchResults(IEditorTranslationProvider editorTranslationProvider, string searchText, ISegment searchSegment, ConcordanceSearchMode mode)
		{
			EditorTranslationProvider = editorTranslationProvider;
			SearchText = searchText;
			SearchSegment = searchSegment;
			Mode = mode;
		}

		public IEditorTranslationProvider EditorTranslationProvider { get; }

		/// <summary>
		/// The search runs on the caller's thread, as no job.
		/// </summary>
		public IJob SearchJob => null;

		public string SearchText { get; }

		public ISegment SearchSegment { get; }

		public bool IsSegmentSearch => SearchSegment != null;

		public ConcordanceSearchMode Mode { get; }

		public SearchResults LookupResults { get; internal set; }

		public IEnumerable<CascadeMessage> CascadeMessages { get; internal set; } = new List<CascadeMessage>();
	}
}

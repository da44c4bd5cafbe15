using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// A repetition that is to receive a confirmed segment's translation: the confirmed segment, the repetition, its
	/// match result and the conditions under which the user is asked before it is filled.
	/// </summary>
	public class AutopropagateMatchItem
	{
		public AutopropagateMatchItem(ITranslatableDocument document, ISegmentContainerNode translatedSegment, ISegmentContainerNode matchingSegment,
			AutopropagatePromptConditions promptConditions, SearchResult searchResult)
		{
			Document = document;
			TranslatedSegment = translatedSegment;
			MatchingSegment = matchingSegment;
			PromptConditions = promptConditions;
			SearchResult = searchResult;
		}

		public ITranslatableDocument Document { get; }

		/// <summary>
		/// The confirmed segment whose translation is propagated.
		/// </summary>
		public ISegmentContainerNode TranslatedSegment { get; }

		/// <summary>
		/// The repetition that receives the translation.
		/// </summary>
		public ISegmentContainerNode MatchingSegment { get; }

		public AutopropagatePromptConditions PromptConditions { get; set; }

		public SearchResult SearchResult { get; }
	}
}

/*
 * Autopropagation provider that the editor feeds with segment events, and that is disposable.
 * Besides Initialize, it receives each manually confirmed segment together with its context
 * segments. It can list matching segments as paragraph-unit and segment id pairs, or produce a
 * search result to propagate into a given segment. Split, merge and source-content-change calls
 * report segment id changes to it.
 */
using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	public interface IAutopropagationProvider : IDisposable
	{
		void Initialize();

		/// <summary>
		/// Provides the provider with the segment node that's just been manually confirmed.
		/// </summary>
		/// <param name="segmentNode"></param>
		/// <param name="contextSegmentNodes"></param>
		void SetConfirmedTranslation(ISegmentContainerNode segmentNode, List<ISegmentContainerNode> contextSegmentNodes);

		IList<Pair<ParagraphUnitId, SegmentId>> GetMatchingSegments(ISegmentContainerNode segmentNode);

		SearchResult GetAutopropagatedMatchResult(ISegmentContainerNode segmentNode, List<ISegmentContainerNode> contextSegmentNodes);

		void OnSegmentSplit(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId, SegmentId[] newSegmentId);

		void OnSegmentsMerged(ParagraphUnitId paragraphUnitId, SegmentId[] oldSegmentId, SegmentId newSegmentId);

		void OnSegmentSourceContentChanged(ParagraphUnitId paragraphUnitId, SegmentId segmentId);
	}
}

/*
 * Internal, disposable interface with the same seven methods as IAutopropagationProvider:
 * initialization, recording a confirmed target segment with its context segments, finding matching
 * segments as paragraph-unit and segment id pairs, producing an autopropagated match result, and
 * handling segment splits, merges and source-content changes.
 */
using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	internal interface ISegmentAutopropagater : IDisposable
	{
		SearchResult GetAutopropagatedMatchResult(ISegmentContainerNode segmentNode, List<ISegmentContainerNode> contextSegmentNodes);
		IList<Pair<ParagraphUnitId, SegmentId>> GetMatchingSegments(ISegmentContainerNode targetSegment);
		void Initialize();
		void OnSegmentsMerged(ParagraphUnitId paragraphUnitId, SegmentId[] oldSegmentId, SegmentId newSegmentId);
		void OnSegmentSourceContentChanged(ParagraphUnitId paragraphUnitId, SegmentId segmentId);
		void OnSegmentSplit(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId, SegmentId[] newSegmentId);
		void SetConfirmedTranslation(ISegmentContainerNode targetSegment, List<ISegmentContainerNode> contextSegments);
	}
}

/*
 * Converts a segment pair, with its language pair and its document, file and paragraph properties,
 * into a translation unit.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

internal interface ITUConverterWrapper
{
		/// <summary>
		/// Tag stripping, tag exclusion in locked content and track-change acceptance are required
		/// flags, while includeTrackChanges defaults to false. The out flag hasSourceTrackChanges
		/// reports whether the source has track changes.
		/// </summary>
		TranslationUnit BuildLinguaTranslationUnit(
				LanguagePair lp,
				IDocumentProperties documentProperties,
				IFileProperties fileProperties,
				ISegmentPair sp,
				IParagraphUnitProperties paragraphProperties,
				bool stripTags,
				bool excludeTagsInLockedContentText,
				bool acceptTrackChanges,
				out bool hasSourceTrackChanges,
				bool includeTrackChanges = false);
}

/*
 * Gives callers an interface for building a translation unit from a segment pair, so they can
 * depend on the interface and use a test double in place of the static converter.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// This interface wraps the static TUConverter class in LP tools
	/// </summary>
	public interface ITUConverterWrapper
	{
		/// <summary>
		/// The method returns the built unit and sets the out flag hasSourceTrackChanges. If
		/// includeTrackChanges is omitted, it is false.
		/// </summary>
		TranslationUnit BuildLinguaTranslationUnit(LanguagePair lp, IDocumentProperties documentProperties, IFileProperties fileProperties,
			ISegmentPair sp, IParagraphUnitProperties paragraphProperties, bool stripTags, bool excludeTagsInLockedContentText,
			bool acceptTrackChanges, out bool hasSourceTrackChanges, bool includeTrackChanges = false);
	}
}

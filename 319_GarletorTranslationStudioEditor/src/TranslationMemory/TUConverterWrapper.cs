/*
 * The production implementation of ITUConverterWrapper, which forwards each call to the static
 * TUConverter in the translation memory tools library.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	internal class TUConverterWrapper : ITUConverterWrapper
	{
	    /// <summary>
	    /// Wraps the static TUConverter method so that it can be mocked through <see cref="ITUConverterWrapper"/>.
	    /// </summary>
	    public TranslationUnit BuildLinguaTranslationUnit(LanguagePair lp, IDocumentProperties documentProperties, IFileProperties fileProperties, ISegmentPair sp, IParagraphUnitProperties paragraphProperties, bool stripTags, bool excludeTagsInLockedContentText, bool acceptTrackChanges, out bool hasSourceTrackChanges, bool includeTrackChanges = false)
		{
			// All arguments, including the out flag and the optional includeTrackChanges, pass
			// straight through in the same order. The result and hasSourceTrackChanges therefore
			// come entirely from TUConverter; nothing is validated or caught here.
			return TUConverter.BuildLinguaTranslationUnit(lp, documentProperties, fileProperties, sp, paragraphProperties, stripTags,
				excludeTagsInLockedContentText, acceptTrackChanges, out hasSourceTrackChanges, includeTrackChanges);
		}
	}
}

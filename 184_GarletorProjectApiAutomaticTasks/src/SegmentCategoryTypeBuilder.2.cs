/*
 * Declares a delegate signature mapping an internal match result and a score to a segment
 * category.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public delegate SegmentCategoryType SegmentCategoryRecognizerDelegate(InternalMatchResult internalMatchResult, int scoringResult);
}

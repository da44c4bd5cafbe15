using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.Verification.TermVerifier
{
    /// <summary>
    /// The term verifier's reports for one segment pair: forbidden terms, terms without a target, missing
    /// target terms and duplicate synonyms in the termbase.
    /// </summary>
    internal interface IMessagingHelper
    {
        void ReportForbiddenFields(ErrorLevel errorLevel, TermRecognitionHit hit, ISegment target, Func<int, ISegment, TextLocation> getTextLocation);

        void ReportTermsWithoutTarget(ErrorLevel errorLevel, string sourceText, TermRecognitionHit hit, ISegment source, Func<int, ISegment, TextLocation> getTextLocation);

        void ReportMissingTargetOrHomonym(ErrorLevel errorLevel, TermRecognitionHit hit, string targetText);

        void ReportMissingTarget(ErrorLevel errorLevel, TermRecognitionHit hit, string value);

        void ReportTermbaseDuplicates(TermRecognitionHit hit, object messageSource, ISegment target, Func<int, ISegment, TextLocation> getTextLocation);
    }
}

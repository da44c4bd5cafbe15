/*
 * Finds the single terminology entry whose value equals a recognition hit's text, and reports a
 * note naming the termbase when several entries share that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Verification.TermVerifier
{
    internal static class TermHelper
    {
        internal static bool TryGetTerm(
            IList<Terminology.TerminologyProvider.Core.EntryTerm> terms,
            TranslationResourcesApi.TB.Search.TermRecognitionHit hit,
            IBilingualContentMessageReporter messageReporter,
            object messageSource,
            Func<int, ISegment, TextLocation> getTextLocationFunc,
            ISegment target,
            out Terminology.TerminologyProvider.Core.EntryTerm entryTerm)
        {
            entryTerm = null;

            try
            {
                // SingleOrDefault throws InvalidOperationException when more than one term
                // matches; with no match, entryTerm stays null but true is still returned.
                entryTerm = terms.SingleOrDefault(t => t.Value == hit.Text);
                return true;
            }
            catch (InvalidOperationException)
            {
                try
                {
                    // The note's start and end are both the location at offset 0 of the target
                    // segment.
                    messageReporter.ReportMessage(messageSource, StringResources.TermVerifier_Name, FileTypeSupport.Framework.NativeApi.ErrorLevel.Note,
                        string.Format(StringResources.TermVerifier_EqualSynonyms, hit.TermbaseName, hit.Text), getTextLocationFunc(0, target), getTextLocationFunc(0, target));
                }
                catch (Exception)
                {
                    // A failure while reporting is swallowed, so the result is false either way.
                    return false;
                }
                return false;
            }
            catch (Exception)
            {
                // Any other exception, such as a null terms list, yields false with entryTerm
                // null.
                return false;
            }
        }
    }
}

/*
 * Tests MultiTermSearch across several termbases without the engine. Each termbase's parameters
 * bring an Access object that records every call as a line of text. Access then answers with a
 * hitlist XML built from its Hits, or throws its Failure. The tests cover parallel search merging
 * hits by score into one page, with unscored hits placed after scored ones, and sequential and
 * hierarchical order. They also cover errors reported per termbase while the other termbases still
 * answer, paging from a kept position, and index names guessed from a termbase's language list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Core.Common.Search;
using Garletor.MultiTerm.Core.Search;
using Xunit;

namespace Garletor.MultiTerm.Tests.Core
{
    public class MultiTermSearchTests
    {
        /// <summary>A termbase's search access that answers with the hits it was given, or fails as it was told.</summary>
        private class Access : ITermbaseSearchAccess
        {
            /// <summary>
            /// One entry per call, holding the method name and its key arguments, so tests can
            /// check which search ran with what.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Each tuple becomes one hit; a score of 0 is what the tests treat as unscored.
            /// </summary>
            public (string Term, int Concept, int Score)[] Hits = new (string, int, int)[0];
            public Exception Failure;
            /// <summary>
            /// Returned by LanguagesRead; the default is an empty index list.
            /// </summary>
            public string Languages = "<indexes/>";

            private string Answer(string call)
            {
                Calls.Add(call);
                // The call is recorded before Failure is thrown, so a failing termbase still shows
                // in Calls.
                if (Failure != null)
                {
                    throw Failure;
                }
                // For example, ("water", 1, 70) gives
                // <hit><term>water</term><concept>1</concept><score>70</score></hit>; the text is
                // not escaped.
                return "<hitlist><hits>" + string.Concat(Hits.Select(h => $"<hit><term>{h.Term}</term><concept>{h.Concept}</concept><score>{h.Score}</score></hit>")) + "</hits></hitlist>";
            }

            public string LanguagesRead(string Cookie) => Languages;

            public string Search(string Cookie, string Index, string Query, int l_startingID, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool IsFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
            {
                // A search space of 42 lets the parallel test see it come through in the info. The
                // last term and concept stay empty, so the next-page position seen there comes
                // from the hits.
                pl_searchSpace = 42; pbstr_lastTerm = null; pl_lastConceptID = 0;
                return Answer("Search " + Cookie + " " + Index + " " + Query);
            }

            public string SearchNext(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
            {
                pbstr_lastTerm = null; pl_lastConceptID = 0;
                return Answer("SearchNext " + LastTerm + " " + l_lastConceptID);
            }

            public string SearchPrevious(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
            {
                pbstr_lastTerm = null; pl_lastConceptID = 0;
                return Answer("SearchPrevious " + LastTerm + " " + l_lastConceptID);
            }

            public string SearchExistTarget(string Cookie, string Index, string Query, int l_startingID, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool IsFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
            {
                pl_searchSpace = 0; pbstr_lastTerm = null; pl_lastConceptID = 0;
                return Answer("SearchExistTarget " + bstr_targetIndex);
            }

            /// <summary>
            /// Paging that needs a target language is not answered here and throws.
            /// </summary>
            public string SearchNextExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
                => throw new NotSupportedException();

            public string SearchPreviousExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int MaxHits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
                => throw new NotSupportedException();
        }

        private static TermbaseSearchParams Termbase(string name, Access access)
        {
            // The cookie is the name plus "-cookie", so a recorded call such as "Search A-cookie
            // English wat*" shows which termbase was asked.
            return new TermbaseSearchParams { TermbaseName = name, TermbaseCookie = name + "-cookie", SourceIndex = "English", SourceLocale = "en-US", TermbaseSearchAccess = access };
        }

        private static MultiTermSearchParams Params(MultiSearchType type, int maxHits = 10)
        {
            return new MultiTermSearchParams { SearchExpr = "wat*", MaxHits = maxHits, SearchType = type };
        }

        // The engine's own search objects are not needed when every termbase brings its search access.
        private static MultiTermSearch Search() => new MultiTermSearch(null, null, null);

        [Fact]
        public void ParallelSearchSortsAllHitsByScoreAndKeepsOnePage()
        {
            var a = new Access { Hits = new[] { ("water", 1, 70), ("watt", 2, 95) } };
            var b = new Access { Hits = new[] { ("wattle", 9, 80), ("waters", 8, 60) } };

            // With a page of 3, the four hits sort by score as watt 95 (A), wattle 80 (B), water
            // 70 (A) and waters 60 (B), and the last one is cut.
            var hits = Search().Multisearch(new ITermbaseSearchParams[] { Termbase("A", a), Termbase("B", b) }, Params(MultiSearchType.Parallel, 3), out var info);

            Assert.Equal(new[] { "watt", "wattle", "water" }, hits.Select(h => h.Term));
            Assert.Equal(new[] { "A", "B", "A" }, hits.Select(h => h.TermbaseName));
            Assert.Equal("Search A-cookie English wat*", a.Calls.Single());
            // B's next page starts after its last hit still on the page.
            var bInfo = info.Single(i => i.TermbaseName == "B");
            // waters was cut from the page, so B's next page starts after wattle, concept 9.
            Assert.Equal(9, bInfo.StartPosSearchNext.EntryId);
            Assert.Equal("wattle", bInfo.StartPosSearchNext.GetTerm());
            Assert.Equal(42, bInfo.SearchSpace);
        }

        [Fact]
        public void ParallelSearchPutsUnscoredHitsAfterTheScoredOnes()
        {
            var a = new Access { Hits = new[] { ("watery", 1, 0) } };
            var b = new Access { Hits = new[] { ("wattle", 9, 90), ("water", 8, 50) } };

            // With a page of 2, the unscored watery goes after wattle 90 and water 50 and falls
            // off the page.
            var hits = Search().Multisearch(new ITermbaseSearchParams[] { Termbase("A", a), Termbase("B", b) }, Params(MultiSearchType.Parallel, 2), out _);

            Assert.Equal(new[] { "wattle", "water" }, hits.Select(h => h.Term));
        }

        [Fact]
        public void SequentialAndHierarchicalSearchesKeepTheTermbasesOrder()
        {
            var a = new Access();
            var b = new Access { Hits = new[] { ("b1", 1, 0), ("b2", 2, 0) } };
            var c = new Access { Hits = new[] { ("c1", 3, 0) } };
            var termbases = new ITermbaseSearchParams[] { Termbase("A", a), Termbase("B", b), Termbase("C", c) };

            // Sequential gathers every termbase's hits in order: A has none, then B's two, then
            // C's one. Hierarchical stops after B, the first termbase with hits. A's info shows no
            // hits and a next position of -1.
            Assert.Equal(new[] { "b1", "b2", "c1" }, Search().Multisearch(termbases, Params(MultiSearchType.Sequential), out _).Select(h => h.Term));
            Assert.Equal(new[] { "b1", "b2" }, Search().Multisearch(termbases, Params(MultiSearchType.Hierarchical), out var info).Select(h => h.Term));
            Assert.False(info[0].HitsFound);
            Assert.Equal(-1, info[0].StartPosSearchNext.EntryId);
        }

        [Fact]
        public void AFailingTermbaseIsReportedAndTheOthersStillAnswer()
        {
            // A COMException's HRESULT becomes the termbase's error code along with its message.
            // Any other exception gives -1, and a termbase that answers gives 0.
            var broken = new Access { Failure = new COMException("engine error", unchecked((int)0x80004005)) };
            var other = new Access { Failure = new InvalidOperationException("lost") };
            var good = new Access { Hits = new[] { ("water", 1, 0) } };

            var hits = Search().Multisearch(new ITermbaseSearchParams[] { Termbase("A", broken), Termbase("B", other), Termbase("C", good) }, Params(MultiSearchType.Sequential), out var info);

            Assert.Equal("water", hits.Single().Term);
            Assert.Equal(unchecked((int)0x80004005), info[0].ErrorCode);
            Assert.Equal("engine error", info[0].ErrorMessage);
            Assert.Equal(-1, info[1].ErrorCode);
            Assert.Equal(0, info[2].ErrorCode);
        }

        [Fact]
        public void PagingStartsFromTheKeptPositionAndSkipsTermbasesWithNoMorePages()
        {
            var a = new Access { Hits = new[] { ("wax", 5, 0) } };
            var b = new Access();
            var ta = Termbase("A", a);
            // A keeps a position of entry 4, term "water". B's -1 means it has no more pages, so
            // it is never called.
            var next = new SearchPosStruct { EntryId = 4 };
            next.SetTerm("water");
            ta.StartingPosNext = next;
            var tb = Termbase("B", b);
            tb.StartingPosNext = new SearchPosStruct { EntryId = -1 };

            var hits = Search().MultisearchNext(new ITermbaseSearchParams[] { ta, tb }, Params(MultiSearchType.Sequential), out _);

            Assert.Equal("wax", hits.Single().Term);
            // SearchNext gets the kept term and entry id.
            Assert.Equal("SearchNext water 4", a.Calls.Single());
            Assert.Empty(b.Calls);
        }

        [Fact]
        public void GuessedIndexesAreTheTermbasesOwnForTheLocales()
        {
            // With GuessIndex, the target locale de-AT is expected to find "Deutsch" (de-DE), and
            // the source en-US to find "English (UK)" (en-GB). TargetRequired makes the search use
            // SearchExistTarget.
            var a = new Access { Languages = "<indexes><index><name locale=\"de-DE\">Deutsch</name></index><index><name locale=\"en-GB\">English (UK)</name></index></indexes>" };
            var ta = Termbase("A", a);
            ta.TargetLocale = "de-AT";
            var search = new MultiTermSearchParams { SearchExpr = "x", MaxHits = 5, IndexMatch = IndexMatchingType.GuessIndex, TargetRequired = true };

            Search().Multisearch(new ITermbaseSearchParams[] { ta }, search, out var info);

            Assert.Equal("SearchExistTarget Deutsch", a.Calls.Single());
            Assert.Equal("English (UK)", info[0].SourceIndex);
        }
    }
}

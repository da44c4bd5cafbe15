using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;
using Garletor.MultiTerm.TermRecognition.Interop;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase
{
    class TermFinder
    {
        // the member we need to connect to TIP in order to 
        // find the terms in the termbases
        ITip _tip;
        // this member is needed to pre-select the relevant terminology
        // from the termbase, in order to reduce the number of lookups,
        // which in turn is needed for the search in XML files, which would
        // otherwise be very time-consuming (note: TIP would do this automatically
        // for normal MultiTerm termbases-
        ITre _tre;
        // this member is used to open the termbases and read the matching entries
        private IMultiTerm _mt;
        private HashSet<string> _alreadyFound;

        public void Init(IEnumerable<string> termbasePaths, string source, string target)
        {
            _mt = MultiTermFactory.GetMultiTerm();
            foreach (var path in termbasePaths)
                _mt.AddTermbase(path);
            // TIP and TRE are created by CLSID through COM, so a missing registration makes the
            // cast yield null and the next call throws.
            _tip = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("83AA25CF-2001-4DB1-9A19-6738F21A73B1"))) as ITip;
            GetDescriptor(termbasePaths);
            // The descriptor lists every termbase path with a 1-based position; the earlier
            // GetDescriptor call only builds a string and discards it.
            _tip.Connect(GetDescriptor(termbasePaths), true, 0);
            // do not remove this from the source code! tip needs this loop to get set up correctly!
            foreach (ITipIndex index in _tip.GetIndices())
            {
                var name = index.Name;
                var lc = index.Locale;
            }
            // Source and target index names must match the index names reported by GetIndices
            // above.
            _tip.SetActiveSourceIndex(source);
            _tip.SetActiveTargetIndex(target);
            _tre = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("020B628F-90F3-4280-ADF6-35F2740A64F3"))) as ITre;
            // TRE pre-selects candidate forms through this TIP connection, so it must be created
            // after TIP is connected and its indices set.
            _tre.SetTip(_tip);
            // Entries found once stay in this set for the life of the finder, so a later segment
            // never returns the same entry again until Init runs again.
            _alreadyFound = new HashSet<string>();
        }

        /// <summary>
        /// Disconnect TIP before disposing MultiTerm, since the MultiTerm dispose releases the COM
        /// application.
        /// </summary>
        public void Exit()
        {
            _tip.Disconnect();
            _mt.Dispose();
        }

        /// <summary>
        /// Returns only entries not already returned since Init; an empty list means nothing new
        /// was found.
        /// </summary>
        public List<string> GetMatchEntries(string segment)
        {
            var ret = new List<string>();
            var termbaseMatches = GetMatchEntryIds(segment);
            _mt.GetMatchEntries(termbaseMatches, ret, _alreadyFound);
            return ret;
        }

        
        /// <summary>
        /// Only the TRE-based results are returned; the FindTerms results are collected but not
        /// passed on.
        /// </summary>
        List<TermbaseMatches> GetMatchEntryIds(string segment)
        {
            var treForms = GetTreForms(segment);
            var termbaseResultsFromTerms = new List<TermbaseMatches>();
            var termbaseResultsFromTreTerms = new List<TermbaseMatches>();
            var termbaseDictFromTerms = new Dictionary<string, TermbaseMatches>();
            var termbaseDictFromTreTerms = new Dictionary<string, TermbaseMatches>();
            foreach (var form in treForms)
            {
                var terms = _tip.LookupFromLastTre(form, 30);
                for (var i = 0; i < terms.Count; i++)
                {
                    var item = terms[i];
                    var desc = item.Descriptor;
                    // The termbase name sits between "<DB=" and "><SRC=" in the descriptor, e.g.
                    // "<DB=Legal><SRC=..." gives "Legal". If "<DB=" is absent, IndexOf returns -1,
                    // index becomes 3 and the substring is wrong.
                    var index = desc.IndexOf("<DB=")+4;
                    var endIndex = desc.IndexOf("><SRC=");
                    var tb = desc.Substring(index, endIndex - index);
                    var entryId = item.Id;
                    // fill termbase results
                    if (!termbaseDictFromTreTerms.ContainsKey(tb))
                    {
                        var tbm = new TermbaseMatches {Termbase = tb};
                        termbaseDictFromTreTerms.Add(tb, tbm);
                        termbaseResultsFromTreTerms.Add(tbm);
                    }
                    // An entry can match several forms, so the id is added once per termbase.
                    if (!termbaseDictFromTreTerms[tb].EntryIds.Contains(entryId))
                    {
                        termbaseDictFromTreTerms[tb].EntryIds.Add(entryId);
                    }
                }
            }
            // Let's look for the terms themselves
            foreach (ITerm term in _tip.FindTerms(segment, 20))
            {
                var tb = term.Termbase;
                // Terms not also reported by TRE are skipped.
                if (!treForms.Contains(term.Form)) 
                    continue;
                // fill termbase results
                if (!termbaseDictFromTerms.ContainsKey(tb))
                {
                    var tbm = new TermbaseMatches {Termbase = tb};
                    termbaseDictFromTerms.Add(tb, tbm);
                    termbaseResultsFromTerms.Add(tbm);
                }
                if (!termbaseDictFromTerms[tb].EntryIds.Contains(term.Index))
                {
                    termbaseDictFromTerms[tb].EntryIds.Add(term.Index);
                }
            }
            return termbaseResultsFromTreTerms;
        }


        List<string> GetTreForms(string segment)
        {
            var ret = new List<string>();
            // At most 20 matches are taken from a segment.
            foreach (TreMatch match in _tre.FindTerms(segment, 20))
            {
                ret.Add(match.Match);
                // we don't wanna have any translations from tre, because tip will give us more complete results
                // if we do not do this, we will waste time creating entries which the user does not even find, and 
                // the terms are added to the Already Found list, which means they will not EVER be found again
                for (var i = 1; i <= match.TargetCount(); i++)
                {
                    match.TargetItem(i);
                }
            }
            return ret;
        }
        string GetDescriptor(IEnumerable<string> termbasePaths)
        {
            // Literal braces are doubled because string.Format treats single braces as
            // placeholders; {0} is the termbase count and {1} the joined records.
            var head = "<Version=1><Guid={{8D585AF9-B19C-45A7-858B-9613EA3F9A6B}}><TipId=MultiTerm 11><SEARCHMETHOD=3><MATCHINDEXES=1><COUNT={0}><DEFAULT=1>{1}";
            var termbaseRecord = "<LOC{0}=(local)><UID{0}=><PWD{0}=><DB{0}={1}><SRC{0}=><TRG{0}=><DBPATH{0}=><ACTIVEFILTER{0}=>";
            var tbRecorsds = new System.Text.StringBuilder();
            var i = 1;
            foreach (var tbPath in termbasePaths)
            {
                tbRecorsds.Append(string.Format(termbaseRecord, i, tbPath));
                i++;
            }
            return string.Format(head, termbasePaths.Count(), tbRecorsds.ToString());
        }

    }
}

/*
 * Pages through the entries that match a batch filter, one writable index at a time. The
 * constructor saves the termbase's current filter and highlight setting and installs the wizard's
 * filter. It then reads the writable index names from the permissions XML. Each read of
 * ListHitTerms returns the next page from the current index, moves to the next index when a page
 * ends it, and drops entries already returned. Filtered becomes true when there is no writable
 * index or every index is used up. ResetTermbase restores the saved settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Browser;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common
{
    internal partial class FilteredEntries
    {
        /// <summary>
        /// Static, so this flag is shared by every instance, and each new instance overwrites it
        /// during initialization.
        /// </summary>
        private static bool filtered;
        private BrowseCalculator browse;
        private int maxItems;

        public FilteredEntries(TermbaseStatus termbaseStatus, IFilterDefinition wizarDataFilter)
        {
            // Page size passed to GetNextTerms.
            maxItems = 2500;
            TermbaseStatus = termbaseStatus;
            // The caller's filter and highlight flag are saved before being replaced, so
            // ResetTermbase can put them back.
            InitialFilter = TermbaseStatus.Filter;
            TermbaseStatus.Filter = wizarDataFilter;
            FilterHighlight = TermbaseStatus.FilterHighlight;
            StartTerm = null;
            IndexNumber = 0;
            HitTermsID = new HashSet<string>();
            InitializeBrowseCalculator();
        }

        private void InitializeBrowseCalculator()
        {
            browse = new BrowseCalculator();
            // Highlighting is turned off before the browse calculator reads the termbase state.
            TermbaseStatus.FilterHighlight = false;

            browse.InitialiseForTermbase(TermbaseStatus);

            XmlDocument xmlDoc = new XmlDocument();
            // WriteIndexes is XML; every name element at any depth adds one index name, in
            // document order.
            xmlDoc.LoadXml(TermbaseStatus.Termbase.AccessPermissions.IndexesPermissions.WriteIndexes);
            XmlNodeList nodeList = xmlDoc.SelectNodes("//name");

            IndexesList = new List<string>();
            foreach (XmlNode indexNameNode in nodeList)
            {
                IndexesList.Add(indexNameNode.InnerText);
            }

            // With no writable index there is nothing to browse, so the run is marked finished and
            // IndexLabel is never set.
            if (IndexesList.Count == 0)
            {
                filtered = true;
                return;
            }
            
            filtered = false;
            browse.IndexLabel = IndexesList[IndexNumber];
        }

        internal List<IFilteredHitTerm> ListHitTerms
        {
            get
            {
                var hitTerms = browse.GetNextTerms(StartTerm, maxItems);

                // Only a page of exactly maxItems + 100 hits continues in the same index; any
                // other count ends the current index.
                if (hitTerms.Count != maxItems + 100)
                {
                    ChangeIndex();
                    StartTerm = null;
                    return RemoveDuplicateEntries(hitTerms);
                }
                
                // Example: with maxItems 2500, a page of 2600 hits makes the 2600th hit the next
                // start term and returns the first 2599, before duplicates are removed.
                StartTerm = hitTerms[hitTerms.Count - 1];

                hitTerms.RemoveAt(hitTerms.Count - 1);

                return RemoveDuplicateEntries(hitTerms);
            }
        }

        /// <summary>
        /// Puts back the filter and highlight flag saved by the constructor and marks browsing as
        /// finished.
        /// </summary>
        internal void ResetTermbase()
        {
            TermbaseStatus.Filter = InitialFilter;
            TermbaseStatus.FilterHighlight = FilterHighlight;
            filtered = true;
        }

        /// <summary>
        /// HitTermsID persists across pages and indexes, so an entry found through several indexes
        /// is returned only once. HashSet.Add returns false for an ID already seen.
        /// </summary>
        private List<IFilteredHitTerm> RemoveDuplicateEntries(List<IFilteredHitTerm> hitTerms)
        {
            List<IFilteredHitTerm> hitTermsWithNoDuplicates = new List<IFilteredHitTerm>();
            foreach (var hitTerm in hitTerms)
            {
                if (HitTermsID.Add(hitTerm.Id))
                {
                    hitTermsWithNoDuplicates.Add(hitTerm);
                }
            }
            return hitTermsWithNoDuplicates;
        }

        private void ChangeIndex()
        {
            IndexNumber++;
            // Past the last index, Filtered is set and the index label stays on the last index.
            if (IndexNumber < IndexesList.Count)
            {
                StartTerm = null;
                browse.IndexLabel = IndexesList[IndexNumber];
            }
            else
            {
                filtered = true;
            }
        }

        internal bool Filtered
        {
            get
            {
                return filtered;
            }
            set 
            { 
                filtered = value; 
            }
        }

        private TermbaseStatus TermbaseStatus { get; set; }

        private HashSet<string> HitTermsID { get; set; }

        private IFilteredHitTerm StartTerm { get; set; }

        private IFilterDefinition InitialFilter { get; set; }

        private bool FilterHighlight { get; set; }

        private List<string> IndexesList { get; set; }
        
        private int IndexNumber { get; set; }
    }
}

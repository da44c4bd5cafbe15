/*
 * Describes which termbase, and which source and target indexes, a search runs against, along with
 * the positions from which the next and previous result pages resume.
 */
using Garletor.Platform.Interfaces.MTSearch;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    public class TermbaseSearchParams : ITermbaseSearchParams
    {
        public TermbaseSearchParams()
        {
        }

        /// <summary>
        /// Copies every interface member from the given instance; the two SearchPosStruct values
        /// are copied as whole structs, while TermbaseSearchAccess refers to the same object as in
        /// the source.
        /// </summary>
        public TermbaseSearchParams(ITermbaseSearchParams tbParams)
        {
            TermbaseName = tbParams.TermbaseName;
            TermbaseCookie = tbParams.TermbaseCookie;
            SourceIndex = tbParams.SourceIndex;
            SourceLocale = tbParams.SourceLocale;
            TargetIndex = tbParams.TargetIndex;
            TargetLocale = tbParams.TargetLocale;
            IsLocalTermbase = tbParams.IsLocalTermbase;

            StartingPosNext = tbParams.StartingPosNext;
            StartingPosPrev = tbParams.StartingPosPrev;
            TermbaseAPIName = tbParams.TermbaseAPIName;
            TermbaseSearchAccess = tbParams.TermbaseSearchAccess;
        }

        /// <summary>
        /// Sets an index name and its locale in one call so the two stay paired; SetTargetIndex
        /// does the same for the target side.
        /// </summary>
        public void SetSourceIndex(string name, string locale)
        {
            SourceIndex = name;
            SourceLocale = locale;
        }

        public void SetTargetIndex(string name, string locale)
        {
            TargetIndex = name;
            TargetLocale = locale;
        }

        #region ITermBaseSearchParams Members

        public string TermbaseName { get; set; }

        public string TermbaseCookie { get; set; }

        public string SourceIndex { get; set; }

        public string SourceLocale { get; set; }

        public string TargetIndex { get; set; }

        public string TargetLocale { get; set; }

        public bool IsLocalTermbase { get; set; }

        public ITermbaseSearchAccess TermbaseSearchAccess { get; set; }

        public string TermbaseAPIName { get; set; }

        /// <summary>
        /// These properties return copies of the struct, so changing a position means assigning a
        /// whole new SearchPosStruct, not setting Term or EntryId through the property.
        /// </summary>
        public SearchPosStruct StartingPosNext { get; set; }
        public SearchPosStruct StartingPosPrev { get; set; }

        #endregion
    }
}

namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Where a search stopped: the last term it reached and that term's entry, from which the next
    /// or previous search goes on.
    /// </summary>
    public class SearchPosition
    {
        public SearchPosition(string term, int entryId)
        {
            Term = term;
            EntryId = entryId;
        }

        public string Term { get; private set; }

        public int EntryId { get; private set; }
    }
}

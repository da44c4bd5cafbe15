namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// A term a search found: its text and score, and the entry and termbase it is in (by the termbase's name and its
    /// physical name, as <see cref="Termbase.PhysicalName"/> gives it).
    /// </summary>
    public class SearchResult
    {
        public SearchResult(int entryId, string text, int score, string termbaseName, string physicalTermbaseName)
        {
            EntryId = entryId;
            Text = text;
            Score = score;
            TermbaseName = termbaseName;
            PhysicalTermbaseName = physicalTermbaseName;
        }

        public int EntryId { get; private set; }

        public string Text { get; private set; }

        public int Score { get; private set; }

        public string TermbaseName { get; private set; }

        public string PhysicalTermbaseName { get; private set; }
    }
}

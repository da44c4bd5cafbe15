namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// An entry of a termbase as its termbase gave it: its id and its content as entry XML.
    /// </summary>
    public class Entry
    {
        public Entry(int id, string content, Termbase termbase)
        {
            Id = id;
            Content = content;
            Termbase = termbase;
        }

        public int Id { get; private set; }

        public string Content { get; private set; }

        public Termbase Termbase { get; private set; }
    }
}

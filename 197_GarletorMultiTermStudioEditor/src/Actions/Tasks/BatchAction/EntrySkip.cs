namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    /// <summary>
    /// A change the batch edit left out of an entry, and why (one of the EntrySkipped_ messages).
    /// </summary>
    public class EntrySkip
    {
        public EntrySkip(int entryId, string value, string reason)
        {
            EntryId = entryId;
            Value = value;
            Reason = reason;
        }

        public int EntryId { get; }

        /// <summary>The term or field value that was left as it was.</summary>
        public string Value { get; }

        public string Reason { get; }
    }
}

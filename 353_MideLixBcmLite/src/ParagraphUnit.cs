namespace MideLix.BcmLite
{
    /// <summary>
    /// A source paragraph and its target.
    /// </summary>
    public class ParagraphUnit
    {
        public ParagraphUnit(string id, Paragraph source, Paragraph target)
        {
            Id = id;
            Source = source;
            Target = target;
        }

        /// <summary>
        /// A paragraph unit with a new id.
        /// </summary>
        public ParagraphUnit(Paragraph source, Paragraph target) : this(System.Guid.NewGuid().ToString(), source, target)
        {
        }

        public string Id { get; set; }

        public Paragraph Source { get; set; }

        public Paragraph Target { get; set; }

        public bool IsLocked { get; set; }
    }
}

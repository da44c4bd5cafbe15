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

        public string Id { get; set; }

        public Paragraph Source { get; set; }

        public Paragraph Target { get; set; }

        public bool IsLocked { get; set; }
    }
}

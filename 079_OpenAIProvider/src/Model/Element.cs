namespace OpenAI.Provider.Model
{
    /// <summary>
    /// One piece of a segment as the segment visitors flatten it: text, a tag's start or end, a placeholder, the
    /// start or end of locked content, a comment or a revision.
    /// </summary>
    public class Element
    {
        public enum TagType
        {
            TagOpen,
            TagClose
        }

        /// <summary>
        /// The id of the tag the element stands for; empty for text.
        /// </summary>
        public string TagId { get; set; }
    }
}

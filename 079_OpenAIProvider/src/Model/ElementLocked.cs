namespace OpenAI.Provider.Model
{
    public class ElementLocked : Element
    {
        /// <summary>
        /// Type is the only member added beyond those inherited from Element.
        /// </summary>
        public TagType Type { get; set; }

        /// <summary>
        /// The start and end of locked content, as the tag types they are written with.
        /// </summary>
        public static class LockType
        {
            public const TagType LockStart = TagType.TagOpen;

            public const TagType LockEnd = TagType.TagClose;
        }
    }
}

namespace OpenAI.Provider.Model
{
    public class ElementLocked : Element
    {
        /// <summary>
        /// Type is the only member added beyond those inherited from Element.
        /// </summary>
        public TagType Type { get; set; }
    }
}

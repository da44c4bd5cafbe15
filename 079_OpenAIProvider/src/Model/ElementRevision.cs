/*
 * Element subtype that adds an Id and a TagType.
 */
namespace OpenAI.Provider.Model
{
    internal class ElementRevision : Element
    {
        public string Id { get; set; }
        public TagType TagType { get; set; }
    }
}

/*
 * Element variant identifying a segment by its ID and tag type.
 */
namespace OpenAI.Provider.Model
{
    public class ElementSegment : Element
    {
        public string Id { get; set; }
        public TagType Type { get; set; }
    }
}

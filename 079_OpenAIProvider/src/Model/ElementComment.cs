/*
 * Element variant recording a comment's ID and its tag type.
 */
namespace OpenAI.Provider.Model
{
    public class ElementComment : Element
    {
        public string Id { get; set; }
        public TagType Type { get; set; }
    }
}

/*
 * Element variant holding tag-pair type, tag content and display text.
 */
namespace OpenAI.Provider.Model
{
    public class ElementTagPair : Element
    {
        public TagType Type { get; set; }
        public string TagContent { get; set; }
        public string DisplayText { get; set; }
    }
}

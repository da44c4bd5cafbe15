/*
 * Element variant holding placeholder tag content, display text and text equivalent.
 */
namespace OpenAI.Provider.Model
{
    public class ElementPlaceholder : Element
    {
        public string TagContent { get; set; }
        public string DisplayText { get; set; }
        public string TextEquivalent { get; set; }
    }
}

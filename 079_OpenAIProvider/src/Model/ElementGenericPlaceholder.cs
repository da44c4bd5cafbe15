/*
 * Element variant describing a placeholder by name, text equivalent and CType.
 */
namespace OpenAI.Provider.Model
{
    public class ElementGenericPlaceholder : Element
    {
        public string Name { get; set; }
        public string TextEquivalent { get; set; }
        public string CType { get; set; }
    }
}

/*
 * Element variant carrying a run of plain text.
 */
namespace OpenAI.Provider.Model
{
    public class ElementText : Element
    {
        public string Text { get; set; }
    }
}

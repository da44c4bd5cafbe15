using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The range of content in a node that a suggestion will replace: from Start to End, offsets in the node's text
    /// (the text typed so far).
    /// </summary>
    public class SuggestionSite : ISuggestionSite
    {
        public SuggestionSite(IAbstractContentNode node, int start, int end)
        {
            Node = node;
            Start = start;
            End = end;
        }

        public int Start { get; set; }

        public int End { get; set; }

        public IAbstractContentNode Node { get; }
    }
}

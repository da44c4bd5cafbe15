/*
 * Builds the default quick inserts of the XHTML file type: five toolbar commands whose markup
 * wraps text in an HTML tag pair.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The quick inserts of the XHTML file type: bold, italic, underline, superscript and subscript as HTML tags.
    /// </summary>
    public class XHTMLQuickInsertsSettings : QuickInsertsSettings
    {
        public override void ResetToDefaults()
        {
            // The base reset runs first; the five entries then follow whatever it leaves in
            // QuickInserts.
            base.ResetToDefaults();
            Add("Bold", "Bold", "<b>", "</b>");
            Add("Italic", "Italic", "<i>", "</i>");
            Add("Underline", "Underline", "<u>", "</u>");
            Add("Superscript", "Superscript", "<sup>", "</sup>");
            Add("Subscript", "Subscript", "<sub>", "</sub>");
        }

        private void Add(string commandId, string commandName, string startTag, string endTag)
        {
            // Each entry shows on the toolbar, and its id and name are the same word.
            QuickInserts.Add(new QuickInsertSettings
            {
                CommandId = commandId,
                CommandName = commandName,
                DisplayOnToolbar = true,
                Markup = new TagPairMarkup { StartTagText = startTag, EndTagText = endTag }
            });
        }
    }
}

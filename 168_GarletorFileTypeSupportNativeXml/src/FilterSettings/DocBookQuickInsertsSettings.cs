/*
 * Defines the DocBook quick inserts: after the base defaults are restored, four tag-pair commands
 * are appended, each pairing a DocBook start tag with its end tag.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The quick inserts of the DocBook file type: emphasis, bold, superscript and subscript as DocBook elements.
    /// </summary>
    public class DocBookQuickInsertsSettings : QuickInsertsSettings
    {
        public override void ResetToDefaults()
        {
            // Runs first, so the base defaults come before the four DocBook entries.
            base.ResetToDefaults();
            Add("Italic", "Emphasis", "<emphasis>", "</emphasis>");
            // Bold reuses emphasis with role="bold", so its end tag is the same as Italic's.
            Add("Bold", "Bold", "<emphasis role=\"bold\">", "</emphasis>");
            Add("Superscript", "Superscript", "<superscript>", "</superscript>");
            Add("Subscript", "Subscript", "<subscript>", "</subscript>");
        }

        /// <summary>
        /// Every entry added through this helper is set to show on the toolbar.
        /// </summary>
        private void Add(string commandId, string commandName, string startTag, string endTag)
        {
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

using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    /// <summary>
    /// The object the entry viewer's page scripts call (through its COM-visible wrapper, which the HtmlDriver sets
    /// as the browser's ObjectForScripting). It holds the entry being edited and its content as the page has it: the
    /// viewer puts the entry and its content here when editing starts, the page reads the content, and hands it
    /// back as the user edits; saving writes what the host holds.
    /// </summary>
    public class ScriptingHost
    {
        public event OnAppletLoadedHandler OnAppletLoaded;

        /// <summary>
        /// The entry the page edits; null while nothing is edited.
        /// </summary>
        public IEntry Entry { get; set; }

        /// <summary>
        /// True while the entry being edited is a new one that is not in the termbase yet.
        /// </summary>
        public bool AddingEntry { get; set; }

        /// <summary>
        /// True when the page offers every field of the input model, not only those the entry has.
        /// </summary>
        public bool FullFormInputModel { get; set; }

        /// <summary>
        /// The content (entry XML) of the entry being edited, as the page last handed it back.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// The page's applet has loaded.
        /// </summary>
        public void OnAppletLoad()
        {
            OnAppletLoaded?.Invoke();
        }

        /// <summary>
        /// The content the page edits.
        /// </summary>
        public string GetContent()
        {
            return Content;
        }

        /// <summary>
        /// The page hands back the content as the user edited it; false while no entry is edited.
        /// </summary>
        public bool SaveEntry(string content)
        {
            if (Entry == null && !AddingEntry)
            {
                return false;
            }

            Content = content;
            return true;
        }

        /// <summary>
        /// Editing has ended: the host holds no entry any more.
        /// </summary>
        public void CloseEntry()
        {
            Entry = null;
            AddingEntry = false;
            Content = null;
        }
    }
}

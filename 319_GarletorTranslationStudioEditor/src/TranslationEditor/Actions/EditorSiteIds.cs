namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// The ids of the command bar sites of the editor that actions are placed on.
    /// </summary>
    internal static class EditorSiteIds
    {
        /// <summary>
        /// The editor view's own site: its document controls and their keyboard shortcuts.
        /// </summary>
        public const string EditorView = "EditorView";
    }
}

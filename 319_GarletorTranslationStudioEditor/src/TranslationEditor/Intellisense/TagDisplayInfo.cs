using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// How the editor shows tags, for a suggestion list that shows them as the editor does.
    /// </summary>
    public class TagDisplayInfo
    {
        public TagDisplayMode TagDisplayMode { get; set; }

        public bool HideHideableTags { get; set; }
    }
}

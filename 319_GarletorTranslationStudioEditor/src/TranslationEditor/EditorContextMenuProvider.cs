using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Holds the editor's context menus, each made on the window's command bars the first time it is asked for and
    /// kept afterwards, so the commands added to it stay. The commands that plug-ins place in a menu by its id come in
    /// when the menu is first shown.
    /// </summary>
    internal class EditorContextMenuProvider : IEditorContextMenuProvider
    {
        private readonly IStudioWindow _studioWindow;
        private IContextMenu _documentContextMenu;
        private IContextMenu _selectedRowContextMenu;
        private IContextMenu _documentSpellcheckContextMenu;

        public EditorContextMenuProvider(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        public IContextMenu DocumentContextMenu =>
            _documentContextMenu ?? (_documentContextMenu = _studioWindow.CommandBars.CreateContextMenu("EditorView_DocumentContextMenu"));

        public IContextMenu SelectedRowContextMenu =>
            _selectedRowContextMenu ?? (_selectedRowContextMenu = _studioWindow.CommandBars.CreateContextMenu("EditorView_SelectedRowContextMenu"));

        public IContextMenu DocumentSpellcheckContextMenu =>
            _documentSpellcheckContextMenu ?? (_documentSpellcheckContextMenu = _studioWindow.CommandBars.CreateContextMenu("TranslationEditor_SpellingSuggestionContextMenu"));
    }
}

using System;
using System.Drawing;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's context menus (319's EditorContextMenuProvider, registered by its module) in the program as its
    /// bootstrapper builds it: one document context menu, which keeps the commands code adds to it and, once shown,
    /// holds the actions the plug-ins place in it by its id.
    /// </summary>
    public class ContextMenuTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheDocumentContextMenuKeepsItsCommandsAndTakesThoseThePlugInsPlaceInIt()
        {
            _program.Run(null, (container, window) =>
            {
                var provider = container.GetInstance<IEditorContextMenuProvider>();
                var menu = provider.DocumentContextMenu;
                Assert.Equal("EditorView_DocumentContextMenu", menu.Id);
                menu.Add("Copy");
                Assert.Same(menu, container.GetInstance<IEditorContextMenuProvider>().DocumentContextMenu);

                menu.Show(Point.Empty);
                var ids = menu.Items.Select(item => item.Id).ToList();
                Assert.Contains("Copy", ids);
                // The editor's add bookmark action places itself in the document context menu.
                Assert.Contains("Plugin.Bookmarks.AddBookmarkAction", ids);
                Assert.DoesNotContain("Plugin.Bookmarks.AddBookmarkAction", provider.DocumentSpellcheckContextMenu.Items.Select(item => item.Id));
            });
        }
    }
}

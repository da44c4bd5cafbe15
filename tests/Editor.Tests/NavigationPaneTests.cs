using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's copy from the navigation pane (319) in the program as its bootstrapper builds it: the action copies
    /// the name of the node selected in the document explorer the editor's provider holds; with none selected the
    /// clipboard stays as it was. No part holds the editor's navigation pane yet, so the test gives the provider one.
    /// </summary>
    public class NavigationPaneTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void CopyFromNavigationPaneCopiesTheSelectedNodesName()
        {
            _program.Run(null, (container, window) =>
            {
                var pane = new NavigationPane();
                container.GetInstance<IDocumentExplorerProvider>().Initialize(pane);
                var copy = window.ActionService.GetAction(TranslationStudioConstants.CopyFromNavigationPaneAction);
                Clipboard.SetText("before");

                copy.Execute();
                Assert.Equal("before", Clipboard.GetText());

                pane.SelectedNode = new Node("Chapter 2: Maintenance");
                copy.Execute();
                Assert.Equal("Chapter 2: Maintenance", Clipboard.GetText());
            });
        }

        private sealed class NavigationPane : IDocumentExplorer
        {
            public IDocumentOutlineNode SelectedNode { get; set; }

            public void GotoSelectedNode(bool transferFocus) => SelectedNode?.Goto(transferFocus);
        }

        private sealed class Node : IDocumentOutlineNode
        {
            public Node(string name)
            {
                Name = name;
            }

            public string Id => Name;
            public string Name { get; }
            public Icon Icon => null;
            public IDocument Document => null;
            public IDocumentOutlineNode ParentNode => null;
            public DocumentOutlineNodeCollection ChildNodes => null;
            public void Goto(bool focus) { }
            public event EventHandler PropertyChanged { add { } remove { } }
        }
    }
}

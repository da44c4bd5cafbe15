using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.API.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's documents for add-on packages (319's public documents registry, MideLix.API.Editor) in the program
    /// as its bootstrapper builds it: a project file is opened by its id, and the document is listed, activated and
    /// closed by its id.
    /// </summary>
    public class PublicDocumentsRegistryTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void APluginOpensAProjectFileByItsIdAndClosesTheDocument()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var registry = container.GetInstance<IDocumentsRegistry>();
                var projects = container.GetInstance<IProjectManagementService>();
                // A file of a project the program doesn't list is refused before anything opens.
                var refused = Assert.Throws<InvalidOperationException>(() => registry.Open(file.Guid, EditingMode.Review));
                Assert.Contains("does not belong to any open project", refused.Message);
                Assert.Empty(registry.GetDocuments());

                var project = projects.ProjectsProvider.ImportProject(file.Project.ProjectFilePath);
                try
                {
                    projects.RefreshProjects();
                    var id = registry.Open(file.Guid, EditingMode.Review);
                    var document = (Garletor.TranslationStudio.Editor.TranslationEditor.TranslatableDocument)
                        container.GetInstance<Garletor.TranslationStudio.Api.Editor.IEditorService>().ActiveDocument;
                    _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed, () => "loading " + document.LoadStatus);
                    Assert.Equal(id, document.Descriptor.Id);
                    Assert.Equal(id, Assert.Single(registry.GetDocuments()));
                    Assert.Equal(id, registry.GetActiveDocument());
                    Assert.Equal(id.ToUpperInvariant(), registry.ActivateDocument(id.ToUpperInvariant()));
                    Assert.Equal(string.Empty, registry.ActivateDocument("none"));

                    registry.Close(id);
                    Assert.Empty(registry.GetDocuments());
                    Assert.Equal(string.Empty, registry.GetActiveDocument());
                }
                finally
                {
                    projects.CloseProjects(new[] { project });
                }
            });
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Opening a file from disk: the plug-ins' open document action (329's, bound to the editor's) opens the file the
    /// user picks in a project made in place for it, and the editor shows its copy in the target language; the command
    /// line's document opener (318's) given the same file shows the document already open.
    /// </summary>
    public class OpenFromDiskTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "OpenFromDiskTests", System.Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            _program.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void ANativeFileOpensInAProjectMadeInPlaceForIt()
        {
            Directory.CreateDirectory(_folder);
            var path = Path.Combine(_folder, "notes.json");
            File.WriteAllText(path, "{\"a\": \"Drücken Sie die rote Taste.\"}");
            var user = new LicensedUser { FileName = path };
            _program.Run(modules => modules.Add(user), (container, window) =>
            {
                var settings = container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup<TranslatableDocumentEditorSettings>();
                settings.PromptForLanguages.Value = false;
                settings.DefaultSourceLanguage.Value = new Language("de-DE");
                settings.DefaultTargetLanguage.Value = EditorProgram.English;
                var editorService = container.GetInstance<IEditorService>();
                // The user's default project template, whose file types read the file. The program keeps its projects
                // and templates in the user's list, so the test takes out what it adds.
                var projects = container.GetInstance<Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService>();
                var template = projects.ProjectsProvider.CreateNewProjectTemplate("OpenFromDisk" + System.Guid.NewGuid().ToString("N"), null,
                    Path.Combine(_folder, "templates", "Default" + Garletor.ProjectApi.FileTypes.TemplateFileExtension));
                Garletor.ProjectApi.IProject project = null;
                try
                {
                    projects.DefaultProjectTemplate = template;
                    var open = (Garletor.Desktop.Platform.CommandBars.IAction)Garletor.Core.PluginFramework.Integration.ExtensionsRepository.Instance
                        .LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.OpenDocumentAction).Instance;
                    Assert.Same(window.ActionService.GetAction("OpenDocumentAction"), open);
                    window.ActionService.ExecuteAction(open);

                    var document = Assert.IsType<TranslatableDocument>(Assert.Single(editorService.Documents));
                    _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed, () => "loading " + document.LoadStatus);
                    Assert.Equal(JobStatus.Completed, document.LoadStatus);
                    project = document.Descriptor.Project;
                    Assert.True(project.IsInPlace);
                    Assert.Equal(Path.Combine(_folder, "notes.json.de-DE_en-US.sdlproj"), project.ProjectFilePath);
                    Assert.Equal(Path.Combine(_folder, "en-US", "notes.json"), Assert.Single(document.Descriptor.FilePaths));
                    Assert.Equal(EditorProgram.English, document.Descriptor.TargetLanguage);
                    // Its languages are held, so the file's translation memory settings offer no other.
                    Assert.False(document.CanChangeSourceLanguage || document.CanChangeTargetLanguage);
                    // The native file is segmented as it loads: its sentence is the document's segment.
                    _program.WaitFor(() => document.EditingView.IsInitialized && document.EditingView.TargetEditControl != null);
                    Assert.Equal("Drücken Sie die rote Taste.", document.GetActiveSegmentPair().Source.ToString());

                    // Given on the command line, the same file shows the document already open.
                    var processor = container.GetAllInstancesFor<ICommandLineProcessor>()
                        .Single(p => p.GetType().FullName == "Garletor.TranslationStudio.Common.CommandLine.OpenDocument");
                    var argument = new CommandLineArgument(processor.SupportedArguments.Single());
                    argument.Values.Add(path);
                    processor.ProcessCommandLine(new CommandLineArguments { argument });
                    Assert.Same(document, Assert.Single(editorService.Documents));
                    Assert.Same(document, editorService.ActiveDocument);

                    // Closed and opened again, the file gets a new project in place of the same languages, made anew.
                    editorService.CloseAllDocuments(d => true, false);
                    var first = project.Guid;
                    processor.ProcessCommandLine(new CommandLineArguments { argument });
                    document = Assert.IsType<TranslatableDocument>(Assert.Single(editorService.Documents));
                    project = document.Descriptor.Project;
                    Assert.NotEqual(first, project.Guid);
                    Assert.Null(projects.ProjectsProvider.GetProject(first));
                    Assert.Equal(Path.Combine(_folder, "notes.json.de-DE_en-US.sdlproj"), project.ProjectFilePath);
                    _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed, () => "loading " + document.LoadStatus);
                    editorService.CloseAllDocuments(d => true, false);
                }
                finally
                {
                    // A project in place deletes what it made, not the user's file beside it.
                    project?.Delete();
                    template.Delete();
                    projects.DefaultProjectTemplate = null;
                }
                Assert.True(File.Exists(path));
                Assert.False(File.Exists(Path.Combine(_folder, "notes.json.de-DE_en-US.sdlproj")));
                Assert.False(Directory.Exists(Path.Combine(_folder, "en-US")));
            });
        }

        /// <summary>A user licensed to open documents, who picks <see cref="FileName"/> in the open dialog.</summary>
        private sealed class LicensedUser : Garletor.Platform.Interfaces.DI.IModule, ILicensingService, IFileDialogOpener
        {
            public string FileName { get; set; }

            public void Initialize(Garletor.Platform.Interfaces.DI.IContainer container)
            {
                var options = ((SimpleInjector.Container)container.GetType().GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(container)).Options;
                options.AllowOverridingRegistrations = true;
                container.Register<ILicensingService>(() => this, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                container.Register<IFileDialogOpener>(() => this, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                options.AllowOverridingRegistrations = false;
            }

            public void MinimumAPIFunctionality(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            public void StartServices(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            public bool IsFeatureActive(string feature) => feature == "AllowOpenDocument";
            public string LicenseName => "Test";
            public int? MaxTargetLanguages => null;
            public int? MaxTranslationUnits => null;
            public bool StartupLicenseCheck(bool showDialog) => true;
            public void ShowLicenseDialog() { }
            public bool IsStarted => true;
            public void Start() { }
            public void Stop() { }

            public IEnumerable<string> OpenProjectFilesWithEncodingModern(System.Windows.Forms.IWin32Window owner, IFileTypeManager filterManager,
                string dialogTitle, bool allowMultiple, out Codepage codepage)
            {
                codepage = null;
                return new[] { FileName };
            }

            public string[] OpenProjectFiles(System.Windows.Forms.IWin32Window owner, IFileTypeManager filterManager, string dialogTitle, bool allowMultiple)
            {
                return new[] { FileName };
            }
        }
    }
}

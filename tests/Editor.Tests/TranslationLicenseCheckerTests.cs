using System;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's translation licence checker (319) in the program as its bootstrapper builds it: under the licensing
    /// stand-ins, which grant no feature, a local project is refused.
    /// </summary>
    public class TranslationLicenseCheckerTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ALocalProjectIsRefusedUnderTheRefusingLicence()
        {
            var project = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}").Project;
            _program.Run(null, (container, window) =>
            {
                // The checker is internal to the editor: the program's container hands it out by its interface.
                var type = typeof(EditorModule).Assembly.GetType("Garletor.TranslationStudio.Editor.TranslationEditor.ITranslationLicenseChecker", true);
                Assert.False((bool)type.GetMethod("Check").Invoke(container.GetInstance(type), new object[] { project }));
                // The licence's refusal, with its reason (a missing project folder gives none).
                Assert.False(ProjectLicenseUtils.IsProjectAllowed(project, container.GetInstance<ITranslationProviderService>(), out var reason));
                Assert.NotNull(reason);
            });
        }
    }
}

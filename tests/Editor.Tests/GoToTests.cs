using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.GoTo;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's go to (319) in the program as its bootstrapper builds it: the repeat go to action goes to the segment
    /// of the number the go to dialog kept in its preferences.
    /// </summary>
    public class GoToTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void RepeatGoToGoesToTheSegmentOfTheNumberLastGoneTo()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var third = document.TargetSegments.ElementAt(2);
                view.ActivateSegment(document.TargetSegments.First(), true, false);
                var preferences = container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup<GoToPreferences>();
                preferences.SegmentNumber = third.Segment.Properties.Id.Id;

                window.ActionService.GetAction("EditorView.EditMenu.RepeatGoTo").Execute();
                Assert.Same(third, view.ActiveTargetSegment);
            });
        }
    }
}

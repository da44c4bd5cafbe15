using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The help panel (320) in the program as its bootstrapper builds it: it docks in every view, and the views open
    /// under Mono, as the panel makes its WPF view only once it is shown (unpinned, it slides out when the user opens
    /// it).
    /// </summary>
    public class SmartHelpPanelTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheViewsOpenWithTheHelpPanelDocked()
        {
            _program.Run(null, (container, window) =>
            {
                // The views the user can open (the project manager's is off until the user turns it on).
                var views = window.Views.Values.OfType<IViewWithParts>().Where(view => view.Available).ToList();
                foreach (var view in views)
                {
                    window.ActiveView = view;
                    Assert.Same(view, window.ActiveView);
                    var help = view.ViewParts["SmartHelpViewPart"];
                    var control = (System.Windows.Forms.Control)help.ViewPart.GetControl();
                    Assert.False(control.Visible, view.Id);
                    Assert.Empty(control.Controls);
                }
                Assert.Equal(6, views.Count);
            });
        }
    }
}

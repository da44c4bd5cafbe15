/*
 * Builds the invalid assembly reference dialog through its factory interface, with one reference
 * per given error. It shows the dialog and reads its controls by name to check the message, the
 * question, the buttons and the layout. When an assembly that is not public is among the errors,
 * the dialog only reports and offers OK. When the only error is a newer installed version, it asks
 * a question and offers OK and Cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The dialog the plug-in loader opens, through the factory WinFormsModule registers, when a plug-in references
    /// the program's assemblies wrongly.
    /// </summary>
    public class InvalidReferenceDialogTests
    {
        /// <summary>
        /// All references name the same assembly; only their errors differ.
        /// </summary>
        private static Form Create(params GarletorAssemblyReferenceError[] errors)
        {
            var references = new List<InvalidGarletorAssemblyReference>();
            foreach (var error in errors)
            {
                references.Add(new InvalidGarletorAssemblyReference(new AssemblyName("Garletor.Some.Api, Version=1.2.3.4"), error));
            }

            IInvalidAssemblyReferenceDialogFactory factory = new WinformsInvalidAssemblyReferenceDialogFactory();
            // The factory returns the dialog through an interface, and the cast relies on this
            // factory giving a Form.
            return (Form)factory.CreateDialog("Acme Plug-in", references);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at any depth and takes the first match; a missing name
            // throws IndexOutOfRangeException instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void A_reference_to_an_assembly_that_is_not_public_is_reported_with_OK_only()
        {
            using (var dialog = Create(GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer, GarletorAssemblyReferenceError.GarletorAssemblyNotPublic))
            {
                dialog.Show();
                // Pumps the messages that Show started before the controls are read.
                Application.DoEvents();

                // The worst error decides the message: not public wins over a newer version.
                Assert.Contains("Acme Plug-in", Find<Label>(dialog, "_messageLabel").Text);
                Assert.False(Find<Label>(dialog, "_questionLabel").Visible);
                var buttons = Find<ButtonPanel>(dialog, "_buttonPanel");
                Assert.Equal(Buttons.Ok, buttons.Buttons);
                Assert.NotNull(buttons.GetButton(Buttons.OK));
                Assert.Null(buttons.GetButton(Buttons.Cancel));

                // The screen is usable: the grid sits between the texts and the buttons, inside the window.
                var grid = Find<Control>(dialog, "_grid");
                Assert.True(grid.Height > 100);
                Assert.True(grid.Bottom <= buttons.Top);
                Assert.True(dialog.ClientRectangle.Contains(new Rectangle(buttons.Location, buttons.Size)));
                dialog.Close();
            }
        }

        [Fact]
        public void A_newer_installed_version_asks_whether_to_go_on()
        {
            using (var dialog = Create(GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer))
            {
                dialog.Show();
                Application.DoEvents();

                var question = Find<Label>(dialog, "_questionLabel");
                Assert.True(question.Visible);
                Assert.False(string.IsNullOrEmpty(question.Text));
                // With only the newer-version error present, the buttons allow going on or
                // cancelling.
                Assert.Equal(Buttons.OKCancel, Find<ButtonPanel>(dialog, "_buttonPanel").Buttons);
                dialog.Close();
            }
        }
    }
}

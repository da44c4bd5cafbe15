using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// Creating a local termbase (the editor's Home tab, Ctrl+Alt+T) through the editor's termbase service as the
    /// program's plug-in registry makes it: the terminology engine is not installed here, so its refusal is shown in
    /// the creation's failure message and no termbase is made.
    /// </summary>
    public class CreateTermbaseTests
    {
        [Fact]
        public void Creating_a_local_termbase_shows_the_engines_refusal_and_creates_nothing()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var termbaseService = (ITermbaseService)registry.GetExtensionPoint<ServiceAttribute>().Extensions.Cast<IExtension>()
                .Single(extension => extension.ExtensionAttribute.Id == "MultiTerm.Studio.TermbaseService").CreateInstance();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdltb");

            string caption = null;
            string shown = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
                    if (box != null)
                    {
                        timer.Stop();
                        caption = box.Text;
                        // Mono's message box draws its text; it keeps it in this field.
                        shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                termbaseService.CreateTermbase(TermbaseUtilities.CreateTermbase(path));
            }

            Assert.Equal(ResourceLibrary.GetString("Create_Termbase_Fail_Caption"), caption);
            Assert.Contains("class not registered", shown);
            Assert.False(File.Exists(path));
        }
    }
}

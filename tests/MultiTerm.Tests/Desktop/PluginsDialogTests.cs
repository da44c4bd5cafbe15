using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.WinForms;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The Plug-ins dialog (Addins > Manage plugins) in the terminology program as its start runs it: bin/MultiTerm.exe
    /// (its functionality filter beside it) in a domain of its own, where the user opens the dialog and closes it.
    /// </summary>
    public class PluginsDialogTests
    {
        /// <summary>
        /// Cancel, as OK, disposes the dialog in the action. One start of the program a test run: Mono ends when a
        /// second domain starts it again.
        /// </summary>
        [Fact]
        public void The_dialog_the_manage_plugins_action_shows_closes_without_an_error()
        {
            // The domain is over the test runner's copies of the program's assemblies and plug-in manifests: Mono shares
            // this assembly's image, with the references it resolved, between the domains, and bin/'s copies would
            // then stand for the test folder's in the tests that run after this one.
            var domain = AppDomain.CreateDomain("MultiTerm", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var user = (User)domain.CreateInstanceFromAndUnwrap(typeof(User).Assembly.Location, typeof(User).FullName);
                user.OpenAndClosePluginsDialog(Buttons.Cancel);
                domain.ExecuteAssembly(Path.Combine(Programs.Bin, "MultiTerm.exe"));

                Assert.True(user.Shown);
                Assert.True(user.Error == null, user.Error);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Works in the program's domain: once its main window runs, executes the action as its ribbon button does,
        /// presses the button in the dialog, and closes the program when the action returns.
        /// </summary>
        public class User : MarshalByRefObject
        {
            public bool Shown { get; private set; }

            public string Error { get; private set; }

            public void OpenAndClosePluginsDialog(Buttons button)
            {
                EventHandler idle = null;
                idle = (sender, e) =>
                {
                    if (!StudioPlatform.IsRunning)
                    {
                        return;
                    }
                    Application.Idle -= idle;

                    int ticks = 0;
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, args) =>
                    {
                        var dialog = Application.OpenForms.OfType<PluginsDialog>().FirstOrDefault(form => form.Visible);
                        if (dialog != null)
                        {
                            timer.Stop();
                            Shown = true;
                            dialog.Controls.OfType<ButtonPanel>().Single().GetButton(button).PerformClick();
                        }
                        else if (++ticks > 300)
                        {
                            timer.Stop();
                            foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                            {
                                form.Close();
                            }
                        }
                    };
                    timer.Start();
                    try
                    {
                        StudioPlatform.Studio.ActiveWindow.ActionService.ExecuteAction("AddinsManagePlugins");
                    }
                    catch (Exception ex)
                    {
                        Error = ex.ToString();
                    }
                    timer.Dispose();
                    StudioPlatform.Studio.Close();
                };
                Application.Idle += idle;
            }
        }
    }
}

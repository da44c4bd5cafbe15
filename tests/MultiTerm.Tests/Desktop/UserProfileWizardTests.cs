/*
 * Tests the user profile wizard at three levels: the data object's OnFinish for export and reset,
 * the wizard moving a WizardWinForm between pages, and ManageUserProfilesAction showing the
 * wizard. In the action tests a WinForms timer plays the user. Its ticks only arrive while a
 * message loop runs, which here is the wizard shown by Execute. The timer finds the visible wizard
 * form, runs the test's steps, then closes it so Execute can return. The steps write their
 * findings into locals that are asserted after that.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Common.UserProfile;
using Garletor.MultiTerm.Desktop.Platform.Common.UserProfile.Actions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The user profile wizard (Setup > Manage User Profiles): its data applies the choice on finish,
    /// and its window walks the pages the choice makes available.
    /// </summary>
    public class UserProfileWizardTests
    {
        private static string TempFile()
        {
            // A new Guid per call gives every test its own profile path in the temp folder.
            return Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N") + ".sdlprofile");
        }

        [Fact]
        public void Export_writes_the_current_settings_as_a_named_profile_and_no_backup()
        {
            // A backup path is given as well, so the test can show that export does not use it.
            var data = new UserProfileWizardData
            {
                Action = UserProfileAction.Export,
                UserProfileName = "Reviewer",
                UserProfileDescription = "For reviewing",
                ExportFilePath = TempFile(),
                BackupFilePath = TempFile(),
            };

            data.OnFinish();

            var profile = XDocument.Load(data.ExportFilePath).Root;
            Assert.Equal("Reviewer", (string)profile.Attribute("Name"));
            Assert.Equal("For reviewing", (string)profile.Attribute("Description"));
            Assert.False(File.Exists(data.BackupFilePath));
        }

        [Fact]
        public void Reset_backs_the_settings_up_first_and_then_restores_the_defaults()
        {
            var group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardTests");
            // The default is 1 and the stored value becomes 5, so a reset back to the default can
            // be seen.
            group.GetSetting<int>("Value", 1).Value = 5;
            var data = new UserProfileWizardData { Action = UserProfileAction.Reset, BackupFilePath = TempFile() };

            data.OnFinish();

            // The group's name in the backup shows the backup was written while the changed
            // setting still existed.
            Assert.Contains("UserProfileWizardTests", File.ReadAllText(data.BackupFilePath));
            // The group is fetched again after OnFinish so the value comes from the settings as
            // reset.
            var reset = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardTests");
            Assert.Equal(1, reset.GetSetting<int>("Value", 1).Value);
        }

        [Fact]
        public void The_wizard_window_goes_from_the_choice_to_the_export_page_and_back()
        {
            var form = new WizardWinForm<IUserProfileWizardData>();
            using (var wizard = new UserProfileWizard(new UserProfileWizardData(), form))
            {
                wizard.Show(null);
                string choicePage = form.PageTitle;
                // On the first page there is nowhere to go back to.
                Assert.False(form.BackButtonEnabled);

                // The default choice is Export, so Next goes to the export page, where Finish is
                // allowed.
                Assert.True(wizard.Next());
                Assert.NotEqual(choicePage, form.PageTitle);
                Assert.True(form.BackButtonEnabled);
                Assert.True(form.FinishButtonEnabled);

                Assert.True(wizard.Back());
                Assert.Equal(choicePage, form.PageTitle);
                // Closing with Cancel leaves OnFinish unrun.
                wizard.Close(WizardDialogResult.Cancel);
            }
        }

        [Fact]
        public void The_wizard_the_action_shows_has_the_export_pages_name_field_inside_the_form()
        {
            // Export is the wizard's default choice, so Next shows the export page.
            Rectangle client = Rectangle.Empty, field = Rectangle.Empty, shown = Rectangle.Empty;
            ManageUserProfiles(form =>
            {
                ((Button)form.Controls.Find("_nextButton", true).Single()).PerformClick();
                Application.DoEvents();
                // The field's bounds in the form's coordinates, and the part of them that each control it lies in shows.
                Control nameTextBox = form.Controls.Find("_nameTextBox", true).Single();
                // Both rectangles start as the box's bounds in its parent's coordinates: field
                // keeps its full size, and shown is cut down by each container.
                field = shown = nameTextBox.Bounds;
                // Each step clips shown to the parent's client area, then moves both rectangles
                // into the grandparent's coordinates; for example, a 100 wide box at x 20 in a
                // panel 80 wide leaves shown 60 wide, so it no longer equals field.
                for (Control parent = nameTextBox.Parent; parent != form; parent = parent.Parent)
                {
                    shown.Intersect(parent.ClientRectangle);
                    field.Offset(parent.Location);
                    shown.Offset(parent.Location);
                }
                client = form.ClientRectangle;
            });

            // Equal rectangles mean no container between the field and the form cuts any of it
            // off.
            Assert.Equal(field, shown);
            // Both are now in the form's coordinates, so this checks the field lies inside the
            // form's client area.
            Assert.True(client.Contains(field), "the Name field at " + field + " lies outside the form's " + client);
        }

        [Fact]
        public void Change_chosen_Next_shows_the_backup_page()
        {
            bool backupPage = false;
            ManageUserProfiles(form =>
            {
                ((RadioButton)form.Controls.Find("_changeProfileRadioButton", true).Single()).Checked = true;
                ((Button)form.Controls.Find("_nextButton", true).Single()).PerformClick();
                Application.DoEvents();
                // Find searches all child controls, so this is true only if the page now shown has
                // the backup path box.
                backupPage = form.Controls.Find("_backupFilePathTextBox", true).Any();
            });

            Assert.True(backupPage, "Next after Change shows another page than the backup page");
        }

        /// <summary>
        /// File > Manage user profiles: the action shows the wizard over the window's form; once it shows, the user
        /// works in the wizard's form, which is then closed.
        /// </summary>
        private static void ManageUserProfiles(Action<WizardWinForm<IUserProfileWizardData>> user)
        {
            // The action only needs a window to Init with; a bare mock stands in for it.
            var window = new Mock<IStudioWindow>();
            var action = new ManageUserProfilesAction();
            action.Init(window.Object);
            var timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.OfType<WizardWinForm<IUserProfileWizardData>>().FirstOrDefault(open => open.Visible);
                // Waits up to 100 ticks of 200 ms, about 20 seconds, for a visible wizard form.
                if (form == null && ++ticks < 100)
                {
                    return;
                }
                // The timer stops before the steps run; otherwise the DoEvents calls inside them
                // could deliver another tick and run the steps again.
                timer.Stop();
                timer.Dispose();
                user(form);
                form.Close();
            };
            timer.Start();

            // Execute returns only after the wizard closes; until then its message loop delivers
            // the timer's ticks.
            action.Execute();
        }
    }
}

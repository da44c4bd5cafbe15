/*
 * Exercises the common settings page of the FrameMaker filter against an in-memory settings
 * bundle. Values saved under the configuration id must show in the page's controls once DataSource
 * and FileTypeConfigurationId are set. Edits made in those controls must reach the bundle on Save,
 * where a fresh CommonSettings reads them back.
 */
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;
using Garletor.FileTypeSupport.Native.FrameMaker.WinUI;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class FrameMakerSettingsPageTests
    {
        const string Configuration = "FrameMaker 8.0 v 2.0.0.0";

        /// <summary>
        /// Searches the whole control tree by name and casts the first hit; a missing name throws
        /// instead of returning null.
        /// </summary>
        static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true)[0];

        [Fact]
        public void TheCommonPageShowsTheBundlesChoicesAndSavesTheEditedOnes()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new CommonSettings { ProcessVariables = true, VariableProcessType = VariableType.ObjectName }.SaveToSettingsBundle(bundle, Configuration);

            using (var page = new CommonSettingsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var variables = Find<CheckBox>(page.Control, "ckbProcessVariableFormats");
                var variableFormat = Find<ComboBox>(page.Control, "cmbVariableFormat");
                Assert.True(variables.Checked);
                Assert.True(variableFormat.Enabled);
                // The saved ObjectName shows as the combo's second entry, and the checked box
                // leaves the combo enabled.
                Assert.Equal(1, variableFormat.SelectedIndex);

                variables.Checked = false;
                Find<CheckBox>(page.Control, "ckbProcessReferencePage").Checked = true;
                // Index 2 of the reference page combo is read back below as
                // ReferencePageType.LVariableIRationalsCharsX.
                Find<ComboBox>(page.Control, "cmbReferencePage").SelectedIndex = 2;
                page.Save();
            }

            var saved = new CommonSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.False(saved.ProcessVariables);
            Assert.True(saved.ProcessReferencePages);
            Assert.Equal(ReferencePageType.LVariableIRationalsCharsX, saved.ReferencePageType);
        }
    }
}

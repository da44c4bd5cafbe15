using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Garletor.Tools.Chainer;
using Garletor.Tools.Chainer.CommonDialogs;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Chainer.DataCollection;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>The installer chain's dialog steps, run as the chainer runs them: data store in, Finished out.</summary>
    public class ChainerDialogsTests : IDisposable
    {
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        FinishedEventArgs finished;

        public ChainerDialogsTests()
        {
            ChainerServices.DataStore.Clear();
        }

        public void Dispose()
        {
            ChainerServices.DataStore.Clear();
            Directory.Delete(dir, true);
        }

        static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        T Start<T>(T step) where T : CollectorControl
        {
            step.Finished += (sender, e) => finished = finished ?? e;
            step.Run(1, WorkflowDirection.Forward);
            return step;
        }

        class LicensePage : FLEXNetLicenseCollector
        {
            public void ClickNext() => Next(this, EventArgs.Empty);
        }

        void StoreLicensePageTexts()
        {
            foreach (var name in new[] { "labelFLEXNetInstructions", "radioButtonFLEXNetServer", "radioButtonFLEXNetLicenseFile", "radioButtonLater" })
                ChainerServices.DataStore[name] = name;
            ChainerServices.DataStore["txtFLEXNetServer"] = "27000@<server>";
        }

        [Fact]
        public void TheLicensePageRecordsALicenseServerOnceItIsNamed()
        {
            StoreLicensePageTexts();
            var page = Start(new LicensePage());
            var footer = Find<CollectorFooter>(page, "footer");

            Assert.False(footer.NextEnabled);
            Find<TextBox>(page, "txtFLEXNetServer").Text = "27000@licences";
            Assert.True(footer.NextEnabled);
            page.ClickNext();

            Assert.Equal(true, ChainerServices.DataStore["FLEXNetServer"]);
            Assert.Equal("27000@licences", ChainerServices.DataStore["FLEXNetLocation"]);
            Assert.Equal(WorkflowDirection.Forward, finished.Direction);
        }

        [Fact]
        public void InServerModeTheLicensePageRecordsTheLicenseFileAndItsFolder()
        {
            StoreLicensePageTexts();
            ChainerServices.DataStore["FlexDialogueServerMode"] = true;
            ChainerServices.DataStore["FlexDisableLicenseFile"] = false;
            ChainerServices.DataStore["FLEXNetServer"] = "27000@old";
            var page = Start(new LicensePage());

            Assert.True(Find<RadioButton>(page, "radioButtonFLEXNetLicenseFile").Checked);
            Find<TextBox>(page, "txtFLEXNetLicenseFile").Text = @"\licences\server\garletor.lic";
            page.ClickNext();

            Assert.Equal(Path.Combine(Path.DirectorySeparatorChar + "licences", "server"), ChainerServices.DataStore["LicenseFileSourceFolder"]);
            Assert.Equal("garletor.lic", ChainerServices.DataStore["LicenseFilename"]);
            Assert.Equal(@"\licences\server\garletor.lic", ChainerServices.DataStore["FLEXNetLocation"]);
        }

        [Fact]
        public void ALicenseFileThatIsDisabledCannotBeChosen()
        {
            StoreLicensePageTexts();
            ChainerServices.DataStore["FlexDialogueServerMode"] = true;
            ChainerServices.DataStore["FlexDisableLicenseFile"] = true;
            var page = Start(new LicensePage());

            Assert.False(Find<RadioButton>(page, "radioButtonFLEXNetLicenseFile").Enabled);
            Assert.True(Find<RadioButton>(page, "radioButtonFLEXNetServer").Checked);
            Assert.True(Find<CollectorFooter>(page, "footer").NextEnabled);
        }

        const string Rules = @"<Rules>
  <RuleGroup><Name>System</Name><Condition>true</Condition><ErrorMsg>[ProductName] cannot run here</ErrorMsg>
    <Rules>
      <Rule><Name>Memory</Name><Test>[MemoryMB] &gt;= 2048</Test><ErrorMsg>Needs 2 GB of memory</ErrorMsg></Rule>
      <Rule><Name>Server</Name><Condition>[InstallType] == 'server'</Condition><Test>[OS] != ""Home"" and not ([Virtual] || [MemoryMB] &lt; 1000)</Test><ErrorMsg>Needs a server system</ErrorMsg></Rule>
    </Rules>
  </RuleGroup>
  <RuleGroup><Name>Client</Name><Condition>[InstallType] == 'client'</Condition><ErrorMsg>Client</ErrorMsg><Rules /></RuleGroup>
</Rules>";

        void StoreRules(string rules, int memory, string os = "Enterprise")
        {
            File.WriteAllText(Path.Combine(dir, "rules.xml"), rules);
            File.WriteAllText(Path.Combine(dir, "rules.htm"), "<html><head><title>[ProductName]</title></head><body /></html>");
            var store = ChainerServices.DataStore;
            store["RulesFile"] = Path.Combine(dir, "rules.xml");
            store["RulesSummaryLocation"] = Path.Combine(dir, "rules.htm");
            store["RulesSummaryTitle"] = "Rules";
            store["ProductName"] = "Garletor Server";
            store["MemoryMB"] = memory;
            store["InstallType"] = "Server";
            store["OS"] = os;
            store["Virtual"] = "false";
        }

        RulesChecker CheckRules(string rules, int memory, string os = "Enterprise")
        {
            StoreRules(rules, memory, os);
            return Start(new RulesChecker());
        }

        [Fact]
        public void RulesThatPassLetTheInstallationGoOn()
        {
            var step = CheckRules(Rules, 4096);

            var row = Find<ListView>(step, "listView").Items.Cast<ListViewItem>().Single();
            Assert.Equal(" System", row.Text);
            Assert.Equal("Good", row.ImageKey);
            Assert.True(Find<CollectorFooter>(step, "footer").NextEnabled);
            Assert.Null(finished);
        }

        [Fact]
        public void FailedRulesStopTheInstallationAndAreListedInTheSummary()
        {
            var step = CheckRules(Rules, 512, "home");

            var row = Find<ListView>(step, "listView").Items.Cast<ListViewItem>().Single();
            Assert.Equal(" [ProductName] cannot run here", row.Text);
            Assert.Equal("Bad", row.ImageKey);
            Assert.False(Find<CollectorFooter>(step, "footer").NextEnabled);
            Assert.True(Find<CollectorFooter>(step, "footer").BackEnabled);
            var summary = (XmlDocument)typeof(RulesChecker).GetField("xmlRulesSummary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(step);
            Assert.Equal("Garletor Server", summary.SelectSingleNode("/html/head/title").InnerText);
            Assert.Equal("System", summary.SelectSingleNode("/html/body/h2").InnerText);
            Assert.Equal(new[] { "Needs 2 GB of memory", "Needs a server system" },
                summary.SelectNodes("/html/body/ul/li").Cast<XmlNode>().Select(li => li.InnerText));
        }

        [Fact]
        public void AStepWithNoRulesThatApplyIsPassedInTheWayTheWorkflowGoes()
        {
            CheckRules(Rules.Replace("<Condition>true</Condition>", "<Condition>false</Condition>"), 4096);

            Assert.True(finished.Result.Succeeded);
            Assert.Equal(WorkflowDirection.Forward, finished.Direction);
        }

        [Fact]
        public void AnInvalidRulesFileOrAConditionThatCannotBeEvaluatedEndsTheStepWithAnError()
        {
            CheckRules(Rules.Replace("<ErrorMsg>Client</ErrorMsg>", ""), 4096);
            Assert.IsType<XmlSchemaValidationException>(finished.Result.Error.Exception);

            finished = null;
            CheckRules(Rules.Replace("[OS]", "[Edition]"), 4096);
            Assert.False(finished.Result.Succeeded);

            finished = null;
            CheckRules(Rules.Replace("[MemoryMB] &gt;= 2048", "[MemoryMB] &gt;= "), 4096);
            Assert.IsType<FormatException>(finished.Result.Error.Exception);
        }

        [Fact]
        public void ASummaryWhoseTemplateCannotBeReadEndsTheStepWithAnError()
        {
            ChainerServices.DataStore["lblSummary"] = "Summary";
            ChainerServices.DataStore["SummaryLocation"] = Path.Combine(dir, "missing.htm");

            Start(new SummaryDialog());

            Assert.IsType<FileNotFoundException>(finished.Result.Error.Exception);
        }

        static void Click(Control step, string button)
        {
            Find<Button>(step, button).PerformClick();
        }

        [Fact]
        public void TheExampleWorkflowRunsTheStepsForwardAndBackAndShowsTheSummary()
        {
            StoreRules(Rules, 4096);
            File.WriteAllText(Path.Combine(dir, "summary.htm"), "<html><body>[ProductName] licensed from [FLEXNetLocation]: ^[FLEXNetServer]^</body></html>");
            StoreLicensePageTexts();
            ChainerServices.DataStore["lblSummary"] = "Summary";
            ChainerServices.DataStore["SummaryLocation"] = Path.Combine(dir, "summary.htm");

            using (var window = new Form())
            {
                var rules = new RulesChecker();
                var licence = new FLEXNetLicenseCollector();
                var summary = new SummaryDialog();
                var workflow = new DialogWorkflow(window, rules, licence, summary);
                window.Show();
                workflow.Start();
                Assert.Same(rules, workflow.CurrentStep);

                Click(rules, "buttonNext");
                Assert.Same(licence, workflow.CurrentStep);
                Click(licence, "buttonBack");
                Assert.Same(rules, workflow.CurrentStep);
                Assert.False(window.Controls.Contains(licence));
                Click(rules, "buttonNext");
                Find<TextBox>(licence, "txtFLEXNetServer").Text = "27000@licences";
                Click(licence, "buttonNext");

                Assert.Same(summary, workflow.CurrentStep);
                Assert.Equal(3, workflow.StepNumber);
                Assert.Equal(3, workflow.ShownStepNumber);
                // The filled page goes to the summary's browser, which has no engine under Mono; the step shows and waits.
                Assert.Equal("Summary", Find<TextBox>(summary, "lblSummary").Text);
                Assert.Null(workflow.Result);

                Click(summary, "buttonNext");
                Assert.True(workflow.Result.Succeeded);
                Assert.False(workflow.UserAborted);
                Assert.False(window.Visible);
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Client
{
    /// <summary>
    /// The terminology program's hit list (036, as 197's hit list window shows it, with the hit list settings its
    /// settings service makes over the connector) over a termbase of the engine's object model (made here, as the
    /// engine is not installed).
    /// </summary>
    public class HitListTests
    {
        private const string Entry = "<conceptGrp><descripGrp><descrip type='Subject'>Office</descrip></descripGrp>"
            + "<languageGrp><language type='English' lang='EN'/><descripGrp><descrip type='Definition'>A machine that prints</descrip></descripGrp>"
            + "<termGrp><term>printer</term><descripGrp><descrip type='Usage'>common</descrip></descripGrp></termGrp></languageGrp>"
            + "<languageGrp><language type='German' lang='DE'/><termGrp><term>Drucker</term><descripGrp><descrip type='Gender'>m</descrip></descripGrp></termGrp></languageGrp></conceptGrp>";

        /// <summary>
        /// The fields the settings choose (here the entry's and the terms', not the languages') are drawn a node each
        /// under the term and its translation, or after them when compact; without term fields, only the translation's.
        /// </summary>
        [Fact]
        public void TheHitListShowsTheFieldsTheHitListSettingsChooseInTheirLayout()
        {
            var termbase = new Mock<ITermbase> { DefaultValue = DefaultValue.Mock };
            termbase.Setup(t => t.Entries.Item(7)).Returns(Mock.Of<IEntry>(e => e.Content.Content == Entry));
            termbase.Setup(t => t.Definition.Fields).Returns(Fields("Subject"));
            var index = Mock.Of<IIndex>(i => i.Fields == Fields("Definition") && i.TermFields == Fields("Usage", "Gender"));
            termbase.Setup(t => t.Definition.Indexes.GetEnumerator()).Returns(() => new[] { index }.GetEnumerator());
            var printers = Mock.Of<ITermbaseInfo>(info => info.Name == "Printers" && info.Termbase == termbase.Object);
            var connector = Mock.Of<ITermbaseConnector>(c => c.Termbases == new TermbaseInfoList { printers } && c.GetTermbase("Printers") == printers);
            var settings = HitListSettings.CreateFromConnector(connector);
            foreach (XmlAttribute selected in settings.DisplayFields.SelectNodes("//TermbaseField/@Selected|//TermField/@Selected"))
            {
                selected.Value = "true";
            }
            settings.ShowTermbase = false;
            settings.ShowTranslation = true;
            settings.ShowTranslationFields = true;
            settings.CompactFields = false;
            var list = new HitList { Connector = connector, SourceLanguage = "English", TargetLanguage = "German", Settings = settings };
            list.AddHits(new List<ITermHit> { new TermHit { Termbase = "Printers", Index = "English", Id = "7", Text = "printer", MatchesFilter = true } });
            var tree = list.Controls.OfType<TreeView>().Single();
            Assert.Equal(new[] { "printer", "Subject: Office", "Usage: common", "Drucker", "Gender: m" }, Texts(tree.Nodes));

            settings.CompactFields = true;
            list.Settings = settings;
            Assert.Equal(new[] { "printer Office, common", "Drucker m" }, Texts(tree.Nodes));

            settings.ShowTermFields = false;
            list.Settings = settings;
            Assert.Equal(new[] { "printer", "Drucker m" }, Texts(tree.Nodes));
        }

        /// <summary>
        /// Settings stored without one of their fonts (here the translation's) keep the font they had for it.
        /// </summary>
        [Fact]
        public void StoredHitListSettingsWithoutAFontKeepTheCurrentOne()
        {
            var settings = new HitListSettings();
            settings.DeSerialise("<HitListSettings><Font name=\"Term\" colour=\"-16744448\" font=\"Arial\" size=\"12\" style=\"1\"/>"
                + "<Font name=\"Termbase\" colour=\"-8355712\" font=\"Arial\" size=\"8\" style=\"0\"/>"
                + "<Font name=\"Field\" colour=\"-4144960\" font=\"Arial\" size=\"7\" style=\"0\"/>"
                + "<Flag name=\"ShowTranslation\" value=\"True\"/></HitListSettings>");

            Assert.Equal(8, settings.TranslationFont.Size);
            Assert.Equal(12, settings.LargestFont.Size);
        }

        /// <summary>
        /// Cancelling the hit list settings dialog after Reset leaves the settings it was given as they were.
        /// </summary>
        [Fact]
        public void CancellingTheHitListSettingsDialogAfterResetKeepsTheFieldsChosen()
        {
            var settings = new HitListSettings { DisplayFields = new XmlDocument() };
            settings.DisplayFields.LoadXml("<Fields><Termbase name=\"Printers\"><TermbaseField name=\"Subject\" Selected=\"true\"/></Termbase></Fields>");
            using (var dialog = new HitListSettingsDialog { Settings = settings })
            {
                dialog.Show();
                ((Button)dialog.Controls.Find("cmdReset", true).Single()).PerformClick();
                ((Button)dialog.Controls.Find("cmdCancel", true).Single()).PerformClick();
            }

            Assert.Equal("true", settings.DisplayFields.SelectSingleNode("//TermbaseField/@Selected").Value);
        }

        private static DescriptiveFields Fields(params string[] labels)
        {
            var fields = new Mock<DescriptiveFields>();
            fields.Setup(f => f.GetEnumerator()).Returns(() => labels.Select(label => Mock.Of<DescriptiveField>(field => field.Label == label)).GetEnumerator());
            return fields.Object;
        }

        private static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node.Text }.Concat(Texts(node.Nodes)));
        }
    }
}

/*
 * Converts a small TBX file with the TBX plug-in. Prepare sets the validation options and calls
 * Init, then does by hand what the wizard pages would do. It copies the fields found in the input
 * into the definition, keeps "Subject Field" at entry level and "Part Of Speech" at term level in
 * every index, and creates the definition. The tests check the MultiTerm XML and termbase
 * definition after Main.Process, and that Main.Create rebuilds a session from the saved content.
 * They also check schema errors and unconverted elements in the log, how the fields page keeps a
 * cleared target name, and that Rollback deletes the written output and definition files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins.Tbx;
using Garletor.MultiTerm.Convert.Plugins.Tbx.Gui;
using Garletor.MultiTerm.Convert.Wizard;
using Xunit;

namespace Garletor.MultiTerm.Tests.Convert
{
    public class TbxConversionTests
    {
        /// <summary>
        /// The first entry has a subject field and English and German terms; the German langSet
        /// holds a tig and an ntig, the latter with a termType note. The second entry's tig
        /// contains a &lt;hi&gt; element, which the log test expects to see reported as not
        /// converted.
        /// </summary>
        private const string Tbx = @"<?xml version=""1.0"" encoding=""utf-8""?>
<martif type=""TBX"" xml:lang=""en"">
  <martifHeader><fileDesc><sourceDesc><p>tests</p></sourceDesc></fileDesc></martifHeader>
  <text><body>
    <termEntry id=""c7"">
      <descrip type=""subjectField"">Chemistry</descrip>
      <langSet xml:lang=""en"">
        <tig><term>water</term><termNote type=""partOfSpeech"">noun</termNote></tig>
      </langSet>
      <langSet xml:lang=""de"">
        <tig><term>Wasser</term><termNote type=""partOfSpeech"">noun</termNote></tig>
        <ntig><termGrp><term>H2O</term><termNote type=""termType"">formula</termNote></termGrp></ntig>
      </langSet>
    </termEntry>
    <termEntry id=""c9"">
      <langSet xml:lang=""en""><tig><term>salt</term><hi>x</hi></tig></langSet>
    </termEntry>
  </body></text>
</martif>";

        /// <summary>The plug-in after the input page (Init) and its pages: entry structure built, definition created.</summary>
        private static TbxToMtiX Prepare(Garletor.MultiTerm.Convert.Api.ConversionDefinition definition, bool validate = false, string xsd = null)
        {
            var tbx = (TbxToMtiX)definition.ConversionPlugin;
            // These options feed ValidateInputFile in the schema test; they are set before Init,
            // as the input page would set them.
            tbx.Options.Validate = validate;
            tbx.Options.XsdFile = xsd;
            tbx.Init();
            // The fields found in the input, looked up below by label.
            var fields = tbx.DefinitionBuilder.DescriptiveFields;
            tbx.Definition.AllFields = new DescriptiveFields(fields);
            // The entry level starts empty, so "Subject Field" is its only field.
            tbx.EntryBuilder.Fields = new DescriptiveFields();
            tbx.EntryBuilder.Fields.Add(new DescriptiveField(fields["Subject Field"]));
            tbx.EntryBuilder.Indexes = tbx.DefinitionBuilder.Indexes;
            foreach (Index index in tbx.EntryBuilder.Indexes)
            {
                // Each index gets a fresh term list with one term carrying only "Part Of Speech".
                // Because termType is left out, the H2O term gets no descripGrp.
                index.Terms = new Terms();
                index.Terms.Add(new Term());
                index.Terms[0].Fields.Add(new DescriptiveField(fields["Part Of Speech"]));
            }
            tbx.Definition.Create();
            return tbx;
        }

        [Fact]
        public void TbxFileBecomesTerminologyXmlAndTermbaseDefinition()
        {
            var definition = ConvertHost.Definition(ConvertHost.Plugin<TbxToMtiX>(), "terms.tbx", Tbx);
            Prepare(definition);

            ConvertHost.Main.Process(definition);

            // Two termEntry elements give two entries.
            Assert.Equal(2, definition.EntryCount);
            var output = new XmlDocument();
            output.Load(definition.OutputFileName);
            var entries = output.SelectNodes("/mtf/conceptGrp");
            // Concepts are numbered 1 and 2 in order, not taken from the ids c7 and c9.
            Assert.Equal(new[] { "1", "2" }, entries.Cast<XmlElement>().Select(e => e["concept"].InnerText));
            var first = (XmlElement)entries[0];
            Assert.Equal("Chemistry", first.SelectSingleNode("descripGrp/descrip[@type='Subject Field']").InnerText);
            // The German language group is found by its type name, and its lang attribute is "DE".
            var german = (XmlElement)first.SelectSingleNode("languageGrp[language/@type='German']");
            Assert.Equal("DE", german.SelectSingleNode("language/@lang").Value);
            // Terms from both tig and ntig are kept, in input order.
            Assert.Equal(new[] { "Wasser", "H2O" }, german.SelectNodes("termGrp/term").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("noun", german.SelectSingleNode("termGrp[term='Wasser']/descripGrp/descrip[@type='Part Of Speech']").InnerText);
            // Fields outside the entry structure are left out.
            Assert.Null(german.SelectSingleNode("termGrp[term='H2O']/descripGrp"));

            var termbaseDefinition = new XmlDocument();
            termbaseDefinition.Load(definition.DefinitionFileName);
            Assert.Equal(new[] { "English", "German" },
                termbaseDefinition.SelectNodes("//Languages/ItemText").Cast<XmlNode>().Select(n => n.InnerText));

            // The settings are kept as a conversion session and give the same conversion back.
            var session = ConvertHost.Main.Create(definition.Content);
            Assert.Same(definition.ConversionPlugin, session.ConversionPlugin);
            Assert.Equal(definition.OutputFileName, session.OutputFileName);
        }

        [Fact]
        public void SchemaErrorsAndUnconvertedElementsGoToTheLog()
        {
            var definition = ConvertHost.Definition(ConvertHost.Plugin<TbxToMtiX>(), "checked.tbx", Tbx);
            var xsd = Path.Combine(Path.GetDirectoryName(definition.InputFileName), "martif.xsd");
            // The schema allows martif only as a plain string, so the input, whose martif has
            // child elements, cannot pass validation.
            File.WriteAllText(xsd, @"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema""><xs:element name=""martif"" type=""xs:string""/></xs:schema>");
            var tbx = Prepare(definition, validate: true, xsd: xsd);

            // Validation logs the schema error; PreProcess logs the <hi> element it does not
            // convert.
            tbx.ValidateInputFile();
            tbx.PreProcess();

            var log = definition.LogMessages.Cast<string>().ToList();
            Assert.Contains(log, m => m.StartsWith("Validation error at line"));
            Assert.Contains("The element <hi> is not converted.", log);
        }

        [Fact]
        public void ATargetNameTypedAndClearedOnTheFieldsPageLeavesTheFieldItsOwnName()
        {
            var definition = ConvertHost.Definition(ConvertHost.Plugin<TbxToMtiX>(), "renamed.tbx", Tbx);
            var tbx = (TbxToMtiX)definition.ConversionPlugin;
            tbx.Init();
            tbx.Definition.AllFields = new DescriptiveFields(tbx.DefinitionBuilder.DescriptiveFields);
            var page = tbx.Pages.OfType<FieldsPluginPage>().Single();
            page.WizardController = ConvertHost.Wizard;
            // OnShow fills the list box, and the field selected in it is the one the text box
            // renames.
            page.OnShow();
            var field = (string)page.Controls.OfType<ListBox>().Single().SelectedItem;
            var targetName = page.Controls.OfType<TextBox>().Single();

            // A name typed and then cleared leaves an empty text box. After OnNext the renamed
            // label is the field's own label, not an empty string.
            targetName.Text = "Topic";
            targetName.Text = "";
            page.OnNext();

            Assert.Equal(field, tbx.Definition.AllFields[field].RenamedLabel);
        }

        [Fact]
        public void RollbackRemovesTheWrittenFiles()
        {
            var definition = ConvertHost.Definition(ConvertHost.Plugin<TbxToMtiX>(), "aborted.tbx", Tbx);
            // Both files exist before Rollback, so the asserts show it deleted them and logged the
            // abort.
            File.WriteAllText(definition.OutputFileName, "<mtf>");
            File.WriteAllText(definition.DefinitionFileName, "");

            ConvertHost.Main.Rollback(definition);

            Assert.False(File.Exists(definition.OutputFileName));
            Assert.False(File.Exists(definition.DefinitionFileName));
            Assert.Contains("Processing was aborted.", definition.LogMessages.Cast<string>());
        }
    }
}

/*
 * Tests the conversion of older project settings and file type definitions. Each test builds an
 * empty settings bundle or a Spring object definition and runs one converter on it:
 * SettingsConverter, CustomGarletorFileTypeConverter, or SpringFileTypeDefinitionTransformer
 * reached by reflection. It then reads the result back through the newer settings classes'
 * PopulateFromSettingsBundle, or as the transformed text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Word;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.ProjectApi.ProjectConversion;
using Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings;
using Garletor.Verification.TermVerifier;
using Xunit;
using OlderTermVerifierSettings = Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier.TermVerifierSettings;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The project conversion takes the settings of a 2009 SP3 project into the 2011 form, as the project converter
    /// hands it the project's settings bundle and its HTML file type definition.
    /// </summary>
    public class ProjectConversionTests
    {
        [Fact]
        public void AnOlderProjectsWordAndTermVerifierSettingsTakeTheNewerForm()
        {
            // A null parent gives an empty bundle with no inherited values.
            ISettingsBundle bundle = SettingsUtil.CreateSettingsBundle(null);
            // The group is reached by its id, and the older setting
            // DisplayComplexScriptAndAsianFont is set to true.
            bundle.GetSettingsGroup("Word 2007 v 2.0.0.0").GetSetting<bool>("DisplayComplexScriptAndAsianFont").Value = true;
            // OlderTermVerifierSettings is the filters' TermVerifierSettings under its own group
            // id, here given non-default values so the move to the newer class can be checked.
            var olderTermVerifier = bundle.GetSettingsGroup<OlderTermVerifierSettings>("TermVerifierSettings");
            olderTermVerifier.CheckForbidden.Value = true;
            olderTermVerifier.MinimumMatch.Value = 65;

            SettingsConverter.Convert2009Sp3To2011(bundle);

            // The older setting is expected to be gone from the Word group after conversion.
            Assert.False(bundle.GetSettingsGroup("Word 2007 v 2.0.0.0").ContainsSetting("DisplayComplexScriptAndAsianFont"));
            var word = new CommonSettings();
            word.PopulateFromSettingsBundle(bundle, "Word 2007 v 2.0.0.0");
            // The meaning is inverted: the setting that displayed the fonts, set true, becomes
            // SkipComplexScriptAndAsianTextFont false.
            Assert.False(word.SkipComplexScriptAndAsianTextFont);
            // The older term verifier group is expected to be removed, and its values are expected
            // in the newer verifier's settings read at 378 with a null group id.
            Assert.False(bundle.ContainsSettingsGroup("TermVerifierSettings"));
            var termVerifier = new SettingsTerminologyVerifier();
            termVerifier.PopulateFromSettingsBundle(bundle, null);
            Assert.True(termVerifier.CheckForbidden);
            Assert.Equal(65, termVerifier.MinimumMatch);
        }

        [Fact]
        public void AnOlderHtmlFileTypeDefinitionGivesTheHtmlSettings()
        {
            // A random name with the .sdlfiletype extension in the temp folder keeps parallel runs
            // apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdlfiletype");
            // The definition has a ParserSettings object with a script mode and one element rule,
            // and a WriterSettings object with a BOM mode.
            File.WriteAllText(path,
                "<objects xmlns='http://www.springframework.net'>" +
                "<object id='ParserSettings'>" +
                "<property name='ScriptHandling'><value>TranslateAllStrings</value></property>" +
                "<property name='ElementRuleOverrides'><list>" +
                "<object type='Garletor.FileTypeSupport.Native.Html.ElementRule, Garletor.FileTypeSupport.Native.Html'>" +
                "<property name='Xpath'><value>//div</value></property><property name='TagType'><value>Structure</value></property>" +
                "</object></list></property></object>" +
                "<object id='WriterSettings'><property name='Utf8BomHandling'><value>Remove</value></property></object>" +
                "</objects>");
            ISettingsBundle bundle = SettingsUtil.CreateSettingsBundle(null);
            // ConvertHtml2009Sp3To2011 reads the definition from the path, and the finally block
            // deletes the temporary file even when it throws.
            try
            {
                SettingsConverter.ConvertHtml2009Sp3To2011(bundle, path);
            }
            finally
            {
                File.Delete(path);
            }

            var writer = new HtmlWriterSettings();
            // All three settings objects are read from the one group HTML v 1.0.0.0.
            writer.PopulateFromSettingsBundle(bundle, "HTML v 1.0.0.0");
            Assert.Equal(Utf8BomHandling.Remove, writer.Utf8BomHandling);
            var script = new HtmlScriptHandlingSettings();
            script.PopulateFromSettingsBundle(bundle, "HTML v 1.0.0.0");
            Assert.Equal(ScriptHandling.TranslateAllStrings, script.ScriptHandling);
            var elements = new HtmlElementSettings();
            elements.PopulateFromSettingsBundle(bundle, "HTML v 1.0.0.0");
            // Single expects exactly the one rule written at 387, with its Xpath and TagType kept.
            ElementRule div = elements.ElementRules.Single();
            Assert.Equal("//div", div.Xpath);
            Assert.Equal(TagType.Structure, div.TagType);
        }
        /// <summary>
        /// The font mapping page's name and description move from the Idml resources to the shared
        /// administration resources.
        /// </summary>
        [Fact]
        public void AnOlderIdmlDefinitionsFontMappingDescriptionTakesTheSharedDescription()
        {
            const string Resources = "Garletor.FileTypeSupport.Filters.Idml.WinUI/Garletor.FileTypeSupport.Filters.Idml.WinUI.StringResources/";
            // The transformer type is reached by name through the converter's assembly, and
            // throwOnError true makes the test fail at once if the type can't be found.
            var transformer = System.Activator.CreateInstance(typeof(CustomGarletorFileTypeConverter).Assembly.GetType(
                "Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType.SpringFileTypeDefinitionTransformer", true));
            string definition = "<objects xmlns='http://www.springframework.net'>" +
                "<object id='FileTypeInformation'>" +
                "<property name='FileTypeFrameworkVersion'><object type='System.Version'><constructor-arg value='2.2.1.0'/></object></property>" +
                "</object>" +
                "<object id='FontMappingPage'><property name='Name'><value>assembly://" + Resources + "Font_Mapping</value></property>" +
                "<property name='Description'><value>assembly://" + Resources + "Font_MappingDesc</value></property></object>" +
                "</objects>";

            // Transform is invoked by reflection on the definition text and returns the
            // transformed text.
            var output = (string)transformer.GetType().GetMethod("Transform").Invoke(transformer, new object[] { definition });

            const string Shared = "assembly://Garletor.FileTypeSupport.Framework.AdministrationUI/Garletor.FileTypeSupport.Framework.AdministrationUI.StringResources/";
            Assert.Contains("<value>" + Shared + "Font_Mapping</value>", output);
            // The description key changes from Font_MappingDesc to Font_Mapping_Description as
            // well as moving to the shared resources.
            Assert.Contains("<value>" + Shared + "Font_Mapping_Description</value>", output);
        }

        [Fact]
        public void AnOlderCustomXmlFileTypeGivesItsDetectionEntityAndQuickInsertSettings()
        {
            const string Spring = "<objects xmlns='http://www.springframework.net'>";
            var definition = XDocument.Parse(Spring +
                "<object id='FileTypeInformation'>" +
                "<property name='FileTypeDefinitionId'><object type='Garletor.FileTypeSupport.Framework.FileTypeDefinitionId, Garletor.FileTypeSupport.Framework.Core'>" +
                "<constructor-arg value='Manuals XML v 1.0.0.0'/></object></property>" +
                "<property name='FileTypeFrameworkVersion'><object type='System.Version'><constructor-arg value='2.2.1.0'/></object></property>" +
                "</object>" +
                "<object id='FileSniffer' type='Garletor.FileTypeSupport.Native.Xml.XmlFileSniffer, Garletor.FileTypeSupport.Native.Xml'>" +
                "<property name='FileSnifferSettings'><object><property name='RootElementNames'><object><constructor-arg><list><value>manual</value></list></constructor-arg></object></property></object></property>" +
                "</object>" +
                "<object id='EntitySettings'><property name='ConvertEntities'><value>true</value></property>" +
                "<property name='DefaultOverrides'><list><object><property name='Name'><value>DefaultXMLEntitySet</value></property>" +
                "<property name='Active'><value>true</value></property></object></list></property></object>" +
                "<object id='QuickTags'><constructor-arg><list><object><constructor-arg><list>" +
                "<object type='Garletor.FileTypeSupport.Framework.Bilingual.Text, Garletor.FileTypeSupport.Framework.Core'>" +
                "<property name='Properties'><object><property name='Text'><value>(c)</value></property></object></property></object>" +
                "</list></constructor-arg></object></list></constructor-arg></object>" +
                "</objects>");
            ISettingsBundle bundle = SettingsUtil.CreateSettingsBundle(null);

            // The converter fills the bundle and returns an item describing the converted type.
            var item = CustomGarletorFileTypeConverter.ConvertCustomGarletorFileType(definition, bundle);

            Assert.Equal("XML v 1.2.0.0", item.FileTypeDefinitionId);
            var sniffer = new XmlFileSnifferSettings();
            sniffer.PopulateFromSettingsBundle(bundle, "Manuals XML v 1.0.0.0");
            Assert.True(sniffer.RootElementNames.HasRootElement("manual"));
            var entities = new EntitySettings();
            entities.PopulateFromSettingsBundle(bundle, "Manuals XML v 1.0.0.0");
            Assert.True(entities.EntitySets["DefaultXMLEntitySet"].Active);
            var quickInserts = new QuickInsertsSettings();
            quickInserts.PopulateFromSettingsBundle(bundle, "Manuals XML v 1.0.0.0");
            // The one quick insert's markup is expected to be TextMarkup carrying the text of the
            // older Text object.
            Assert.Equal("(c)", Assert.IsType<TextMarkup>(quickInserts.QuickInserts.Single().Markup).Text);
        }
    }
}

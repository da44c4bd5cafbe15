/*
 * Tests for separate filter parts: the generic tag verifier settings page, the file sniffer, the
 * office converters, and the package API's application factory. The page tests save verifier
 * settings into a bundle under "Cfg", open the page over that bundle, and read back what Save
 * writes, so a value only passes if the page loaded it and wrote it out again. The sniffer test
 * writes small files into a temporary folder that is deleted even when an assertion fails. The
 * converter and factory tests only check how these parts fail when their licence or implementation
 * cannot be loaded.
 */
using System;
using System.IO;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Slides;
using Drarovex.Filters;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier;
using Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.PackageApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class FilterPartsTests
    {
        [Fact]
        public void TheTagVerifierPageShowsTheBundlesSettingsSavesThemBackAndResetsToTheDefaults()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new GenericVerifierSettings { CheckForAddedTags = false, AddedTagsErrorLevel = ErrorLevel.Error, TreatNonBreakingSpaceAsSpace = true }
                .SaveToSettingsBundle(bundle, "Cfg");
            // The page loads its values from the bundle group named by FileTypeConfigurationId;
            // the using block disposes the control it creates.
            var page = new SettingsPage { DataSource = bundle, FileTypeConfigurationId = "Cfg" };
            using (page.Control)
            {
                // Saving without changes must write back what was loaded; CheckForDeletedTags was
                // never set, so it keeps its default of true.
                page.Save();
                var read = new GenericVerifierSettings();
                read.PopulateFromSettingsBundle(bundle, "Cfg");
                Assert.False(read.CheckForAddedTags);
                Assert.Equal(ErrorLevel.Error, read.AddedTagsErrorLevel);
                Assert.True(read.TreatNonBreakingSpaceAsSpace);
                Assert.True(read.CheckForDeletedTags);

                // After a reset, Save writes the defaults: tag checks on, Warning level for added
                // tags, and non-breaking spaces not treated as spaces.
                page.ResetToDefaults();
                page.Save();
                read.PopulateFromSettingsBundle(bundle, "Cfg");
                Assert.True(read.CheckForAddedTags);
                Assert.Equal(ErrorLevel.Warning, read.AddedTagsErrorLevel);
                Assert.False(read.TreatNonBreakingSpaceAsSpace);
                // The Severity wrapper used by the page must give a non-empty display text for
                // ErrorLevel.Note.
                Assert.False(string.IsNullOrEmpty(new Filters.Verifiers.GenericTagVerifier.WinUI.Severity(ErrorLevel.Note).ToString()));
            }
        }

        [Fact]
        public void TheTagVerifierPageShowsAnUndefinedLevelAsAWarning()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // An Undefined level is not kept as it is: the page loads it and then saves Warning.
            new GenericVerifierSettings { GhostTagErrorLevel = ErrorLevel.Undefined }.SaveToSettingsBundle(bundle, "Cfg");
            var page = new SettingsPage { DataSource = bundle, FileTypeConfigurationId = "Cfg" };
            using (page.Control)
            {
                page.Save();
                var read = new GenericVerifierSettings();
                read.PopulateFromSettingsBundle(bundle, "Cfg");
                Assert.Equal(ErrorLevel.Warning, read.GhostTagErrorLevel);
            }
        }

        [Fact]
        public void TheFileSnifferTellsTypesByExtensionAndContent()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                IFileSniffer sniffer = new FileSniffer();
                string Write(string name, string text)
                {
                    var path = Path.Combine(dir, name);
                    File.WriteAllText(path, text);
                    return path;
                }
                // "a.xml" is recognised by its extension and content. An .rtf file needs the
                // "{\rtf" header, or it is Unknown. A .txt file starting with "<PMTags1.0" is
                // recognised as a PageMaker export. An empty .xml file is Unknown, and so is a
                // file that does not exist, which gives no exception.
                Assert.Equal(FileType.Xml, sniffer.Sniff(Write("a.xml", "<a/>")));
                Assert.Equal(FileType.Rtf, sniffer.Sniff(Write("b.rtf", "{\\rtf1\\ansi Some text.}")));
                Assert.Equal(FileType.Unknown, sniffer.Sniff(Write("c.rtf", "Not rich text")));
                Assert.Equal(FileType.PageMakerExport, sniffer.Sniff(Write("d.txt", "<PMTags1.0 win>\r\nText")));
                Assert.Equal(FileType.Unknown, sniffer.Sniff(Write("e.xml", "")));
                Assert.Equal(FileType.Unknown, sniffer.Sniff(Path.Combine(dir, "missing.xml")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheOfficeConvertersStopAtTheirLicenceCheckWhenNoLicenceShips()
        {
            // GetTempFileName creates an empty file, which is enough input to reach the
            // converters' static initialisation.
            var input = Path.GetTempFileName();
            try
            {
                // The failure comes as a TypeInitializationException, so it is thrown while the
                // converter type is first set up; for Cells the inner exception is an
                // InvalidOperationException.
                var cells = Assert.Throws<TypeInitializationException>(() => CellsToHtmlConverter.Convert(input, Path.GetTempPath(), false));
                Assert.IsType<InvalidOperationException>(cells.InnerException);
                Assert.Throws<TypeInitializationException>(() => SlidesToHtmlConverter.Convert(input, input + ".html", false));
                Assert.Throws<TypeInitializationException>(() => PreviewImageUtils.CompressBase64("data:image/png;base64,"));
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void ThePackageApiNamesTheImplementationItCannotLoad()
        {
            // With no implementation assembly to load, CreateApplication throws a plain Exception
            // whose message names the default implementation assembly.
            var e = Assert.Throws<Exception>(() => ApplicationFactory.CreateApplication());
            Assert.Contains(ApplicationFactory.DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME, e.Message);
        }
    }
}

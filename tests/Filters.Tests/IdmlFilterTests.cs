/*
 * Builds small IDML zip packages in the temporary folder and runs them through the shared
 * FilterRoundTrip helper. One test checks detection, extraction and write-back of a story with an
 * inline instruction, an anchored frame, a break and a styled run. Two others go through
 * FileInfoRoundTrip to check that document metadata fields are extracted and come back translated.
 * The last checks that a plain XML file with the package's extension is not matched to the filter.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class IdmlFilterTests
    {
        /// <summary>
        /// Each entry is written as UTF-8 without a byte order mark, at the given compression
        /// level. Disposing the writer closes the entry stream before the next entry is created,
        /// which Create mode requires.
        /// </summary>
        static void Add(ZipArchive package, string name, string content, CompressionLevel level = CompressionLevel.Optimal)
        {
            using (var writer = new StreamWriter(package.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }

        /// <summary>
        /// Opens the package read-only and returns one entry as text; GetEntry gives null for a
        /// missing name, so the Open call then throws.
        /// </summary>
        static string Read(string package, string name)
        {
            using (var archive = ZipFile.OpenRead(package))
            using (var reader = new StreamReader(archive.GetEntry(name).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void AnIdmlPackageIsOfferedToTheFilterAndComesBackWithItsStoryTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // A package whose story has two paragraphs: the first with an anchored frame and an "indent to here"
                // mark, the second with a run in a bold character style.
                var file = roundTrip.Path("brochure.idml");
                const string header = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n";
                const string packaging = "xmlns:idPkg=\"http://ns.adobe.com/AdobeInDesign/idml/1.0/packaging\" DOMVersion=\"8.0\"";
                using (var package = ZipFile.Open(file, ZipArchiveMode.Create))
                {
                    // The mimetype entry goes in first and uncompressed; the final check confirms
                    // it is still the first entry after write-back.
                    Add(package, "mimetype", "application/vnd.adobe.indesign-idml-package", CompressionLevel.NoCompression);
                    Add(package, "designmap.xml", header + "<Document " + packaging + " Self=\"d\">" +
                        "<idPkg:Styles src=\"Resources/Styles.xml\"/><idPkg:Story src=\"Stories/Story_u1.xml\"/></Document>");
                    // The paragraph style names an English application language, which the
                    // write-back check later expects to be replaced by the target language.
                    Add(package, "Resources/Styles.xml", header + "<idPkg:Styles " + packaging + ">" +
                        "<RootParagraphStyleGroup Self=\"g1\"><ParagraphStyle Self=\"ParagraphStyle/$ID/NormalParagraphStyle\" Name=\"$ID/NormalParagraphStyle\" AppliedLanguage=\"$ID/English: USA\"/></RootParagraphStyleGroup>" +
                        "<RootCharacterStyleGroup Self=\"g2\"><CharacterStyle Self=\"CharacterStyle/Bold\" Name=\"Bold\" FontStyle=\"Bold\"/></RootCharacterStyleGroup></idPkg:Styles>");
                    // The story has one paragraph style range whose first character range holds
                    // two Content runs separated by an anchored Rectangle and a Br.
                    Add(package, "Stories/Story_u1.xml", header + "<idPkg:Story " + packaging + ">\n<Story Self=\"u1\">" +
                        "<ParagraphStyleRange AppliedParagraphStyle=\"ParagraphStyle/$ID/NormalParagraphStyle\">" +
                        "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/$ID/[No character style]\"><Content>Hello<?ACE 7?> world.</Content><Rectangle Self=\"r1\"/><Br/><Content>Welcome to </Content></CharacterStyleRange>" +
                        "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/Bold\"><Content>our shop</Content></CharacterStyleRange>" +
                        "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/$ID/[No character style]\"><Content>!</Content></CharacterStyleRange>" +
                        "</ParagraphStyleRange></Story>\n</idPkg:Story>");
                }

                Assert.Equal("IDML v 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("brochure.idml.sdlxliff"));
                // The Br splits the story into two paragraphs. The ACE instruction and the
                // Rectangle become placeholders, and the bold character style range becomes a tag
                // pair named after the style.
                Assert.Equal(new[] { "Hello{indent} world.{Rectangle}", "Welcome to <Bold>our shop</>!" },
                    units.Where(u => !u.IsStructure).Select(u => FilterRoundTrip.Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("brochure.idml.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var story = Read(written, "Stories/Story_u1.xml");
                Assert.Contains("<Content>HELLO<?ACE 7?> WORLD.</Content><Rectangle Self=\"r1\"/><Br/>", story);
                Assert.Contains("<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/Bold\"><Content>OUR SHOP</Content></CharacterStyleRange>", story);
                // Upper-casing reaches every text run, so none of the second paragraph's
                // original-case text should survive.
                Assert.DoesNotContain("Welcome", story);
                // The target de-DE passed by ToBilingual comes back as the package's own language
                // value in the styles.
                Assert.Contains("AppliedLanguage=\"$ID/de_DE_2006\"", Read(written, "Resources/Styles.xml"));
                using (var archive = ZipFile.OpenRead(written))
                {
                    Assert.Equal("mimetype", archive.Entries.First().FullName);
                }
            }
        }

        /// <summary>
        /// A package with no story whose file information is the given rdf:Descriptions, through the filter with all
        /// the file information translated; gives the metadata written back.
        /// </summary>
        static string FileInfoRoundTrip(string descriptions)
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("flyer.idml");
                const string packaging = "xmlns:idPkg=\"http://ns.adobe.com/AdobeInDesign/idml/1.0/packaging\" DOMVersion=\"8.0\"";
                using (var package = ZipFile.Open(file, ZipArchiveMode.Create))
                {
                    Add(package, "mimetype", "application/vnd.adobe.indesign-idml-package", CompressionLevel.NoCompression);
                    // The design map names only a styles part, so the package has no story and the
                    // metadata entry is the only source of text.
                    Add(package, "designmap.xml", "<Document " + packaging + " Self=\"d\"><idPkg:Styles src=\"Resources/Styles.xml\"/></Document>");
                    Add(package, "Resources/Styles.xml", "<idPkg:Styles " + packaging + "/>");
                    Add(package, "META-INF/metadata.xml", "<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">" + descriptions + "</rdf:RDF></x:xmpmeta>");
                }
                // A bundle with ProcessFileInfo set to All is saved under the IDML configuration
                // id and handed to the manager before conversion, so the metadata fields are
                // extracted.
                var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
                new Idml.CommonSettings { ProcessFileInfo = Idml.Common.MultiSelect.All }.SaveToSettingsBundle(bundle, "IDML v 1.0.0.0");
                roundTrip.Manager.SettingsBundle = bundle;

                // The units are not needed; the bilingual file written here is the input of
                // ToNative.
                roundTrip.ToBilingual(file, roundTrip.Path("flyer.idml.sdlxliff"));
                return Read(Assert.Single(roundTrip.ToNative(roundTrip.Path("flyer.idml.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de"))), "META-INF/metadata.xml");
            }
        }

        [Fact]
        public void AnEmptyFileInfoFieldLeavesTheOtherFieldsInTheirGroupsAndTheyComeBackTranslated()
        {
            // The title's only value is empty, while the description and the second Description
            // element hold text; both texts must still come back translated.
            var metadata = FileInfoRoundTrip(
                "<rdf:Description rdf:about=\"\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:title><rdf:Alt><rdf:li xml:lang=\"x-default\"></rdf:li></rdf:Alt></dc:title>" +
                "<dc:description><rdf:Alt><rdf:li xml:lang=\"x-default\">Our flyer</rdf:li></rdf:Alt></dc:description></rdf:Description>" +
                "<rdf:Description rdf:about=\"\" xmlns:photoshop=\"http://ns.adobe.com/photoshop/1.0/\"><photoshop:CaptionWriter>Jane</photoshop:CaptionWriter></rdf:Description>");
            Assert.Contains("<rdf:li xml:lang=\"x-default\">OUR FLYER</rdf:li>", metadata);
            Assert.Contains("<photoshop:CaptionWriter>JANE</photoshop:CaptionWriter>", metadata);
        }

        [Fact]
        public void TheIptcFieldsOfTheFileInfoComeBackTranslated()
        {
            // One field sits directly under the Description and one is nested in a structure
            // marked rdf:parseType="Resource"; both must come back translated.
            var metadata = FileInfoRoundTrip(
                "<rdf:Description rdf:about=\"\" xmlns:Iptc4xmpCore=\"http://iptc.org/std/Iptc4xmpCore/1.0/xmlns/\"><Iptc4xmpCore:Location>Old town</Iptc4xmpCore:Location>" +
                "<Iptc4xmpCore:CreatorContactInfo rdf:parseType=\"Resource\"><Iptc4xmpCore:CiAdrCity>Berlin</Iptc4xmpCore:CiAdrCity></Iptc4xmpCore:CreatorContactInfo></rdf:Description>");
            Assert.Contains("<Iptc4xmpCore:Location>OLD TOWN</Iptc4xmpCore:Location>", metadata);
            Assert.Contains("<Iptc4xmpCore:CiAdrCity>BERLIN</Iptc4xmpCore:CiAdrCity>", metadata);
        }

        [Fact]
        public void AFileNamedIdmlThatIsNoPackageIsNotOfferedToTheFilter()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("notes.idml");
                File.WriteAllText(file, "<Document/>");
                // NotEqual rather than Null, so the test holds whether another file type claims
                // the file or none does.
                Assert.NotEqual("IDML v 1.0.0.0", roundTrip.OfferedFileType(file));
            }
        }
    }
}

/*
 * Tests the package API in three ways. It builds a package through ApplicationFactory, saves and
 * closes it, opens it with a new application and checks what comes back. It round-trips the
 * TranslatableFiles XML type through XmlSerializer. It checks that a package with no files is
 * refused on save.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garletor.PackageApi;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// A package of the package API, made and opened through the implementation its factory loads.
    /// </summary>
    public class PackageApiTests
    {
        [Fact]
        public void APackageKeepsItsDescriptionAndFilesWhenSavedAndOpenedAgain()
        {
            using (var api = new ProjectApi())
            {
                // The package is built top-down: an organization holds the configuration and the
                // project, the project takes that configuration, and files hang on the source and
                // target items.
                var package = ApplicationFactory.CreateApplication().CreatePackage();
                package.PackageType = PackageApi.PackageType.Project;
                var organization = package.AddOrganization("Agency");
                var configuration = organization.AddConfiguration("Default");
                configuration.AddLanguagePair(ProjectApi.English, ProjectApi.German);
                var project = organization.AddProject("Book");
                project.Configuration = configuration;
                var source = project.AddSourceItem("intro", api.WriteFile("intro.txt", "Hello"), "en");
                source.AddTargetItem("intro (de)", api.WriteFile("intro.de.txt", "Hallo"), "de").WordCounts.Total = 1;
                project.AddReferenceFile(api.WriteFile("style.txt", "Be brief"));
                var path = Path.Combine(api.Folder, "Book.pkg");
                package.Save(path);
                package.Close();

                // A second application opens the saved file, so everything checked below is read
                // back from disk after Close.
                var opened = ApplicationFactory.CreateApplication().OpenPackage(path);
                var openedProject = opened.Organizations.Single().Projects.Single();
                Assert.Equal(PackageApi.PackageType.Project, opened.PackageType);
                // The language pair's target, set from ProjectApi.German, comes back with the
                // IsoAbbreviation de-DE.
                Assert.Equal("de-DE", openedProject.Configuration.LanguagePairs.Single().TargetLanguage.IsoAbbreviation);
                var target = openedProject.SourceItems.Single().TargetItems.Single();
                Assert.Equal(1, target.WordCounts.Total);
                using (var reader = new StreamReader(target.Files.Single().GetFileStream()))
                {
                    Assert.Equal("Hallo", reader.ReadToEnd());
                }
                opened.ExtractPackage(Path.Combine(api.Folder, "out"));
                // Extraction puts the reference file inside the output folder, under the folder
                // its PackageFile.Path names.
                Assert.Equal("Be brief", File.ReadAllText(Path.Combine(api.Folder, "out", openedProject.ReferenceFiles.Single().PackageFile.Path, "style.txt")));
                opened.Close();
            }
        }

        [Fact]
        public void TheSourceItemsOfTranslatableFilesAreReadAndWrittenAsXml()
        {
            var serializer = new XmlSerializer(typeof(PackageApi.Xml.TranslatableFiles));
            // A source item given only as XML attributes is read in and written out again, and its
            // Name attribute survives the round trip.
            var files = serializer.Deserialize(new StringReader("<TranslatableFiles><SourceItem Name=\"intro\" Language=\"en\" /></TranslatableFiles>"));
            var written = new StringWriter();
            serializer.Serialize(written, files);

            Assert.Contains("Name=\"intro\"", written.ToString());
        }

        [Fact]
        public void APackageWithoutFilesIsNotSaved()
        {
            using (var api = new ProjectApi())
            {
                var package = ApplicationFactory.CreateApplication().CreatePackage();
                package.AddOrganization("Agency").AddProject("Book");

                // The project has no source items or files, so Save throws PackageApiException and
                // leaves nothing at the path.
                Assert.Throws<PackageApiException>(() => package.Save(Path.Combine(api.Folder, "Book.pkg")));
                Assert.False(File.Exists(Path.Combine(api.Folder, "Book.pkg")));
            }
        }
    }
}

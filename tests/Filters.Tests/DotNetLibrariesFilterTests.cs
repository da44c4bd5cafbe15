/*
 * Builds a small class library that embeds the resources of a form, then sends it through
 * FilterRoundTrip. The test checks the file type offered for the library, the texts extracted to a
 * bilingual file, and the satellite library written back with upper-cased translations. It then
 * reads the satellite's single embedded resource to check the translated values and the resource
 * name.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class DotNetLibrariesFilterTests
    {
        /// <summary>
        /// A library with the resources of a Windows Forms form: its title and a button with a hot key.
        /// </summary>
        static void MakeLibrary(string path)
        {
            var resources = new MemoryStream();
            var writer = new ResourceWriter(resources);
            writer.AddResource("$this.Text", "Settings");
            // Entries starting with ">>" hold the control's name and type; only the two Text
            // entries are expected as translatable units.
            writer.AddResource(">>$this.Name", "SettingsForm");
            writer.AddResource(">>$this.Type", "System.Windows.Forms.Form, System.Windows.Forms");
            writer.AddResource("saveButton.Text", "&Save all");
            writer.AddResource(">>saveButton.Name", "saveButton");
            writer.AddResource(">>saveButton.Type", "System.Windows.Forms.Button, System.Windows.Forms");
            writer.Generate();
            // The stream is rewound so the compilation reads the resources from their start when
            // it embeds them.
            resources.Position = 0;

            // One empty class and a reference to the core library are enough to produce a valid
            // library to carry the resources.
            var compilation = CSharpCompilation.Create("Tool", new[] { CSharpSyntaxTree.ParseText("class Tool { }") },
                new[] { MetadataReference.CreateFromFile(typeof(object).Assembly.Location) },
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            using (var output = File.Create(path))
            {
                Assert.True(compilation.Emit(output, manifestResources: new[] { new ResourceDescription("Tool.SettingsForm.resources", () => resources, true) }).Success);
            }
        }

        [Fact]
        public void ALibraryIsOfferedToTheFilterAndComesBackAsASatelliteWithTheTranslatedTexts()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var library = roundTrip.Path("Tool.dll");
                MakeLibrary(library);

                Assert.Equal(".NetLibraries v 1.0.0.0", roundTrip.OfferedFileType(library));

                var units = roundTrip.ToBilingual(library, roundTrip.Path("Tool.dll.sdlxliff"));
                // Text items are joined as they are, and placeholder tags are shown in braces, so
                // the hot key marker of "&Save all" appears as "{&}".
                var texts = units.Where(u => !u.IsStructure).Select(u => string.Concat(u.Source.AllSubItems.Select(i => i is IText t ? t.Properties.Text : i is IPlaceholderTag p ? "{" + p.Properties.TagContent + "}" : ""))).ToList();
                Assert.Equal(new[] { "Settings", "{&}Save all" }, texts);

                // Each translation is the source in upper case, so "&Save all" is expected back as
                // "&SAVE ALL".
                var written = roundTrip.ToNative(roundTrip.Path("Tool.dll.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de"));
                var satellite = Assert.Single(written);
                Assert.Equal("Tool.resources.dll", Path.GetFileName(satellite));
                using (var stream = new MemoryStream(File.ReadAllBytes(satellite)))
                using (var module = new ICSharpCode.Decompiler.Metadata.PEFile(satellite, stream))
                using (var reader = new ResourceReader(module.Resources.Single().TryOpenStream()))
                {
                    var entries = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value);
                    Assert.Equal("SETTINGS", entries["$this.Text"]);
                    Assert.Equal("&SAVE ALL", entries["saveButton.Text"]);
                    // The embedded resource name gets the culture inserted before ".resources", as
                    // de-DE, although the output folder is "de".
                    Assert.Equal("Tool.SettingsForm.de-DE.resources", module.Resources.Single().Name);
                }
            }
        }
    }
}

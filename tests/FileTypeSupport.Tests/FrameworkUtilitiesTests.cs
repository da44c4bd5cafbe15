/*
 * Tests for framework helpers: making formatting items by name and merging formatting groups, the
 * XML round trip of a file type profile, clean-up of temporary files, and how file properties mark
 * the start and end of a file section made of sub-content.
 */
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class FrameworkUtilitiesTests
    {
        [Fact]
        public void FormattingItemsAreMadeByNameAndGroupsOverrideOrUnderride()
        {
            var factory = new FormattingItemFactory();
            // The value "#FF0000" is parsed into a TextColor whose red part is 255.
            var color = factory.CreateFormattingItem(TextColor.Name, "#FF0000");
            Assert.IsType<TextColor>(color);
            Assert.Equal(255, ((TextColor)color).Value.R);
            // A name the factory does not know gives an UnknownFormatting item instead of failing.
            Assert.IsType<UnknownFormatting>(factory.CreateFormattingItem("Shadow", "1"));

            var group = factory.CreateFormatting();
            group.Add(factory.CreateFormattingItem(Bold.Name, "True"));
            group.Add(factory.CreateFormattingItem(FontName.Name, "Arial"));
            var style = factory.CreateFormatting();
            style.Add(factory.CreateFormattingItem(FontName.Name, "Courier New"));
            style.Add(factory.CreateFormattingItem(Italic.Name, "True"));

            // Each merge works on a clone, so the original group stays the same for the second
            // case.
            var under = (IFormattingGroup)group.Clone();
            // Underriding keeps the group's own values, so FontName stays Arial, and only adds
            // items the group lacks, such as Italic.
            under.UnderrideWith(style);
            Assert.Equal("Arial", under[FontName.Name].StringValue);
            Assert.True(under.Contains(Italic.Name));

            var over = (IFormattingGroup)group.Clone();
            // Overriding takes the style's values where both have them (Courier New). The count is
            // 3, for Bold, FontName and Italic.
            over.OverrideWith(style);
            Assert.Equal("Courier New", over[FontName.Name].StringValue);
            Assert.Equal(3, over.Count);
        }

        [Fact]
        public void AFileTypeProfileSurvivesItsXml()
        {
            var profile = new FileTypeProfile
            {
                FileTypeDefinitionId = "Custom Text v 1.0.0.0",
                FileTypeName = "Custom text",
                Description = "Text with markers",
                FileDialogWildcardExpression = "*.ctxt;*.txt",
                Expression = new System.Text.RegularExpressions.Regex(@"\.c?txt$")
            };
            // The profile is written with ToXml and parsed back with GetFileTypeProfile.
            var read = FileTypeProfile.GetFileTypeProfile(profile.ToXml());
            Assert.Equal(profile.FileTypeDefinitionId, read.FileTypeDefinitionId);
            Assert.Equal(profile.FileTypeName, read.FileTypeName);
            // The wildcard "*.ctxt;*.txt" is split at the semicolon into the extensions "ctxt" and
            // "txt", without the "*." prefix.
            Assert.Equal(new[] { "ctxt", "txt" }, read.FileTypeExtensions);
            Assert.Matches(read.Expression, "notes.ctxt");
        }

        [Fact]
        public void ATemporaryFileGoesWithItsFolderUnlessItIsKept()
        {
            // The temporary file is placed in a folder of its own, and disposing the manager
            // removes that whole folder.
            var temp = new TempFileManager("preview.html");
            File.WriteAllText(temp.FilePath, "x");
            var folder = Path.GetDirectoryName(temp.FilePath);
            temp.Dispose();
            Assert.False(Directory.Exists(folder));

            // CancelDelete keeps the file after Dispose, so the test removes the folder itself.
            var kept = new TempFileManager("kept.html") { CancelDelete = true };
            File.WriteAllText(kept.FilePath, "x");
            kept.Dispose();
            Assert.True(File.Exists(kept.FilePath));
            Directory.Delete(Path.GetDirectoryName(kept.FilePath), true);
        }

        [Fact]
        public void AFileWithSubContentMakesOneSectionUpToTheEndMarker()
        {
            // Properties without any sub-content keys make a section of one file, which is both
            // its start and its end.
            var plain = new FileProps();
            Assert.True(plain.IsStartOfFileSection());
            Assert.True(plain.IsEndOfFileSection());

            // The start key alone opens a section. The stream key alone marks a file in the middle
            // of one, which neither starts nor ends it. The stream key with the end key closes the
            // section.
            var opening = new FileProps(FilePropertiesExtensions.SubContentFileStartKey, "true");
            var middle = new FileProps(FilePropertiesExtensions.SubContentStreamKey, "true");
            var closing = new FileProps(FilePropertiesExtensions.SubContentStreamKey, "true", FilePropertiesExtensions.SubContentFileEndKey, "true");
            Assert.True(opening.IsStartOfFileSection());
            Assert.False(opening.IsEndOfFileSection());
            Assert.False(middle.IsStartOfFileSection());
            Assert.False(middle.IsEndOfFileSection());
            Assert.False(closing.IsStartOfFileSection());
            Assert.True(closing.IsEndOfFileSection());
        }
    }
}

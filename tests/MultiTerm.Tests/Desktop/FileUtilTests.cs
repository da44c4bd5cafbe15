using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The file name a save page completes from what the user typed (the profile export page uses it).
    /// </summary>
    public class FileUtilTests
    {
        [Theory]
        [InlineData("notes", "sdlprofile", "notes.sdlprofile")]
        [InlineData("notes.", "sdlprofile", "notes.sdlprofile")]
        [InlineData("notes.", ".sdlprofile", "notes.sdlprofile")]
        [InlineData("notes.SDLPROFILE", "sdlprofile", "notes.SDLPROFILE")]
        [InlineData("notes.xml", "sdlprofile", "notes.xml.sdlprofile")]
        [InlineData("mysdlprofile", "sdlprofile", "mysdlprofile.sdlprofile")]
        public void The_default_extension_is_added_once_unless_the_name_has_it(string typed, string extension, string expected)
        {
            Assert.Equal(expected, FileUtil.GetFileNameWithExtension(typed, extension, "*.sdlprofile"));
        }
    }
}

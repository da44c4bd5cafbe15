/*
 * Reads strings and images from the embedded resources. A missing string comes back as its key in
 * double braces, and a missing image still yields a 16-pixel-wide fallback.
 */
using Garletor.MultiTerm.Core.Resources;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void StringsAndIconsComeFromTheEmbeddedResources()
        {
            Assert.False(string.IsNullOrEmpty(ResourceLibrary.GetString("About")));
            Assert.Equal("{{NoSuchResource}}", ResourceLibrary.GetString("NoSuchResource"));
            // Both images are disposed after their width is read.
            using (var icon = ResourceLibrary.GetIcon("About_Icon"))
                Assert.Equal(16, icon.Width);
            using (var fallback = ResourceLibrary.GetImage("NoSuchImage"))
                Assert.Equal(16, fallback.Width);
        }
    }
}

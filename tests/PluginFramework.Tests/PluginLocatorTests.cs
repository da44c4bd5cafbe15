/*
 * Checks FileSystemPluginLocator against throwaway folders under the temp path. NewFolder creates
 * a fresh folder each time and fills it with small manifest files.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    public class PluginLocatorTests
    {
        /// <summary>
        /// Each file is given a root element whose id is the full file name. The expected
        /// descriptor names are those file names without the ".plugin.xml" ending.
        /// </summary>
        private static string NewFolder(params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(folder, file), "<plugin id=\"" + file + "\"/>");
            }
            return folder;
        }

        [Fact]
        public void FileSystemPluginLocator_FindsTheManifestsOfBothFoldersOwnFirst()
        {
            // C.xml lacks the ".plugin.xml" ending and is expected to be ignored, leaving A and B
            // from the own folder.
            string own = NewFolder("A.plugin.xml", "B.plugin.xml", "C.xml");
            string shared = NewFolder("S.plugin.xml");

            IPluginDescriptor[] descriptors = new FileSystemPluginLocator(own, shared).GetPluginDescriptors();

            Assert.Equal(new[] { "A", "B", "S" }, descriptors.Select(d => d.Name).OrderBy(n => n).ToArray());
            // Names are compared sorted, but the shared folder's manifest must still come last,
            // and only its descriptor is marked Shared.
            Assert.Equal("S", descriptors.Last().Name);
            Assert.True(((FileBasedPluginDescriptor)descriptors.Last()).Shared);
            Assert.False(((FileBasedPluginDescriptor)descriptors.First()).Shared);
        }

        [Fact]
        public void FileSystemPluginLocator_FailsForAMissingFolder()
        {
            var locator = new FileSystemPluginLocator(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

            // The missing folder is not reported at construction; the exception comes when
            // descriptors are requested.
            Assert.Throws<DirectoryNotFoundException>(() => locator.GetPluginDescriptors());
        }
    }
}

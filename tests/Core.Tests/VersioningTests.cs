/*
 * Checks that the running build reports its version and assembly name, that its per-user data
 * folder exists beneath the company and unversioned folders, that the studio version service finds
 * its executable version, install folder and a relative plug-in package path, and that a registry
 * value written through the per-user key reads back.
 */
using System;
using System.IO;
using Garletor.Versioning;
using Xunit;

namespace Garletor.Core.Tests
{
    public class VersioningTests
    {
        [Fact]
        public void TheRunningVersionNamesItsFoldersAndItsInstallation()
        {
            Assert.Equal("18.0.0.0", Versions.GetBuildVersion());
            Assert.Equal("MideLix", Versions.AssemblyName);
            Assert.False(string.IsNullOrEmpty(Versions.ProductDescription));
            Assert.False(string.IsNullOrEmpty(Versions.Copyright));

            var userPath = VersionedPaths.UserAppDataPath;
            Assert.True(Directory.Exists(userPath));
            Assert.Equal(VersionedPaths.UnversionedUserAppDataPath, Path.GetDirectoryName(userPath));
            // The versioned folder sits directly in the unversioned one and is named "18", the
            // first part of the build version asserted above.
            Assert.Equal("18", Path.GetFileName(userPath));
            Assert.StartsWith(VersionedPaths.CompanyAppDataPath, userPath);

            var studio = new StudioVersionService().GetStudioVersion();
            Assert.Equal(new Version(18, 0, 0, 0), studio.ExecutableVersion);
            Assert.True(File.Exists(Path.Combine(studio.InstallPath, "Garletor.Versioning.dll")));
            Assert.False(Path.IsPathRooted(studio.PluginPackagePath));
            Assert.EndsWith(Path.Combine("18", "Plugins", "Packages"), studio.PluginPackagePath);

            // The value is read back only after the first key is disposed and the property is read
            // again, and it is then deleted so later runs start without it.
            using (var key = VersionedPaths.UserAppDataRegistry)
                key.SetValue("VersioningTest", "kept");
            using (var key = VersionedPaths.UserAppDataRegistry)
            {
                Assert.Equal("kept", key.GetValue("VersioningTest"));
                key.DeleteValue("VersioningTest");
            }
        }
    }
}

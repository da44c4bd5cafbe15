/*
 * Tests culture, pattern and path helpers. The path test writes a temporary .sdltb file
 * association into the registry and always removes it.
 */
using Garletor.MultiTerm.Core.Utilities;
using Microsoft.Win32;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void RightToLeftComesFromTheLocaleAndUnknownLocalesAreLeftToRight()
        {
            Assert.True(CultureUtilities.IsRightToLeft("ar-SA"));
            Assert.False(CultureUtilities.IsRightToLeft("en-US"));
            Assert.False(CultureUtilities.IsRightToLeft("xx-no-such"));
            Assert.False(CultureUtilities.IsRightToLeft(null));
        }

        [Fact]
        public void PatternMatchesAnywhereInTheText()
        {
            Assert.True(new StringUtilities().StringMatchesPattern("b+c", "abbbcd"));
            Assert.False(new StringUtilities().StringMatchesPattern("^c", "abc"));
        }

        [Fact]
        public void ClientLocationIsReadFromTheTermbaseFileAssociation()
        {
            // The test is skipped when the machine already has an association, so the finally
            // block never deletes a real one.
            if (Registry.ClassesRoot.OpenSubKey(".sdltb") != null)
                return; // a real association is left alone
            try
            {
                Registry.ClassesRoot.CreateSubKey(".sdltb").SetValue("", "GarletorTests.Termbase");
                Registry.ClassesRoot.CreateSubKey(@"GarletorTests.Termbase\shell\open\command").SetValue("", "\"/opt/mt/Client.exe\" \"%1\"");

                // The location is the quoted program in the open command, without the %1 argument.
                // The path is that location's folder.
                Assert.Equal("/opt/mt/Client.exe", new Paths().MultiTermClientLocation);
                Assert.Equal("/opt/mt", new Paths().MultiTermClientPath);
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(".sdltb", false);
                Registry.ClassesRoot.DeleteSubKeyTree("GarletorTests.Termbase", false);
            }
            // Once both keys are deleted, no association is left and the folder reads as null.
            Assert.Null(new Paths().MultiTermClientPath);
        }
    }
}

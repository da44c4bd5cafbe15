/*
 * Checks the installer component wrapper and error translation without Windows Installer. An
 * unknown component reports that it is not installed, with no path and an Unknown state. An empty
 * code throws ArgumentException. An error code is raised as an MSIException that carries the code,
 * with a message starting "Return value" and the code.
 */
using System;
using Garletor.Tools.Msi;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>Windows Installer is not on this machine: its stand-in knows no components and keeps no error records.</summary>
    public class MsiTests
    {
        [Fact]
        public void AComponentThatIsNotInstalledHasNoPath()
        {
            var component = new Component(Guid.NewGuid());

            Assert.False(component.IsInstalled);
            Assert.Null(component.Path);
            Assert.Equal(API.ComponentState.Unknown, component.State);
        }

        [Fact]
        public void TheEmptyComponentCodeIsRejected()
        {
            Assert.Throws<ArgumentException>(() => new Component(Guid.Empty));
        }

        [Fact]
        public void AnErrorCodeWithoutAnInstallerRecordIsReportedWithTheSystemText()
        {
            // Code 0 must pass without throwing; only the non-zero code 5 raises.
            Utility.TranslateErrorRecord(0);

            var error = Assert.Throws<MSIException>(() => Utility.TranslateErrorRecord(5));

            Assert.Equal(5, error.NativeErrorCode);
            Assert.StartsWith("Return value 5. ", error.Message);
        }
    }
}

/*
 * Runs the process tool as a separate program and checks its exit codes. It passes on the exit
 * code of the program named first, and turns the codes listed in a comma-separated second argument
 * into 0. It returns 0 when there is nothing to run.
 */
using Garletor.Tests;
using Xunit;

namespace Garletor.Tools.Tests
{
    public class ProcessToolsTests
    {
        const string Exe = "Garletor.Tools.ProcessTools.exe";

        [Fact]
        public void ReturnsTheExitCodeOfTheProgramItRuns()
        {
            Assert.Equal(1, Programs.Run(Exe, "/bin/false").ExitCode);
        }

        [Fact]
        public void ExitCodesInTheIgnoreListBecomeSuccess()
        {
            Assert.Equal(0, Programs.Run(Exe, "/bin/false \"3, 1\"").ExitCode);
            // The list "3,,11" holds no 1, so false's exit code 1 is kept.
            Assert.Equal(1, Programs.Run(Exe, "/bin/false \"3,,11\"").ExitCode);
        }

        [Fact]
        public void NoArgumentsOrAMissingProgramSucceedWithoutRunningAnything()
        {
            Assert.Equal(0, Programs.Run(Exe, "").ExitCode);
            Assert.Equal(0, Programs.Run(Exe, "/no/such/program").ExitCode);
        }
    }
}

/*
 * Checks the shell launcher, which expects a single existing document path. Given one, it starts
 * TelvoDex.exe from its own folder with /openDocument and the path. With no argument, two
 * arguments or a missing file, it prints its usage.
 */
using System.IO;
using System.Threading;
using Garletor.Tests;
using Xunit;

namespace Garletor.Tools.Tests
{
    public class ShellLauncherTests
    {
        const string Exe = "Garletor.TranslationStudio.ShellLauncher.exe";

        [Fact]
        public void OpensTheDocumentInTheStudioBesideIt()
        {
            // The launcher starts TelvoDex.exe from its own folder: a script records what it is given.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The launcher is copied into a fresh temp folder, so the studio it finds beside
            // itself is the recording script.
            File.Copy(Path.Combine(Programs.Bin, Exe), Path.Combine(dir, Exe));
            var studio = Path.Combine(dir, "TelvoDex.exe");
            // The script writes each argument on a line of its own into args.txt beside it, so a
            // path with a space must arrive as a single line.
            File.WriteAllText(studio, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            // The script must be executable for the launcher to start it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + studio + "\"").WaitForExit();
            var document = Path.Combine(dir, "a document.txt");
            File.WriteAllText(document, "text");

            var result = Programs.Run(Path.Combine(dir, Exe), "\"" + document + "\"");

            var args = Path.Combine(dir, "args.txt");
            // The launcher may return before the script has written its file, so the test waits up
            // to five seconds for it.
            for (var i = 0; i < 50 && !File.Exists(args); i++) Thread.Sleep(100);
            Assert.Equal(0, result.ExitCode);
            Assert.Equal(new[] { "/openDocument", document }, File.ReadAllLines(args));
        }

        [Fact]
        public void WrongArgumentsPrintTheUsage()
        {
            Assert.Contains("<documentPath>", Programs.Run(Exe, "").Output);
            Assert.Contains("<documentPath>", Programs.Run(Exe, "a b").Output);
            Assert.Contains("<documentPath>", Programs.Run(Exe, "/no/such/file.txt").Output);
        }
    }
}

/*
 * Tests the rich-text sniffer and tweakers, which are created through reflection from an assembly
 * loaded by name. Each test instance gets its own temporary folder, created in the constructor and
 * deleted with its contents in Dispose. Sniff writes the given content to a fresh file in that
 * folder and returns whether the sniffer accepts it, while a Reporter collects any messages the
 * sniffer sends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    /// <summary>
    /// The rich-text file type (214): its sniffer and its tweakers (its component builder, over the Word filter's, is tested
    /// with the Office filters).
    /// </summary>
    public class RtfFileTypeTests : IDisposable
    {
        /// <summary>
        /// The assembly is loaded once, in the static initializer; if it cannot be loaded, the type
        /// initializer fails and so does every test in the class.
        /// </summary>
        static readonly Assembly Rtf = Assembly.Load("Garletor.FileTypeSupport.Native.RTF_2");
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so no two test instances share a
        /// folder.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "rtf-" + Guid.NewGuid().ToString("N"));

        public RtfFileTypeTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Passing true lets Activator use a non-public parameterless constructor; an unknown name
        /// makes GetType return null, and CreateInstance then throws.
        /// </summary>
        static object Create(string name) => Activator.CreateInstance(Rtf.GetType("Garletor.FileTypeSupport.Native.RTF." + name), true);

        class Reporter : INativeTextLocationMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Both overloads record the level and message as "Level: message" and ignore
            /// locations, so tests can compare exact error text.
            /// </summary>
            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(level + ": " + message);
            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => Messages.Add(level + ": " + message);
        }

        bool Sniff(string content, Reporter reporter)
        {
            var path = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".rtf");
            // With null content no file is written, so the sniffer is handed a path that does not
            // exist.
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            return ((INativeFileSniffer)Create("RTFSniffer")).Sniff(path, new Language("en-US"), new Codepage(), reporter, null).IsSupported;
        }

        [Fact]
        public void TheSnifferTakesRichTextAndRefusesOtherFilesReportingOnlyThoseThatAreNoRichText()
        {
            var reporter = new Reporter();
            Assert.True(Sniff("{\\rtf1\\ansi\\deff0 {\\fonttbl{\\f0 Arial;}}\r\n\\pard Hello\\par\r\n}", reporter));
            Assert.Empty(reporter.Messages);

            Assert.False(Sniff("Hello, plain text", reporter));
            Assert.Equal(new[] { "Error: The file is not a valid RTF file." }, reporter.Messages);

            // A bilingual rich-text file carries the marker on some line; it is left to its own file type, silently.
            reporter.Messages.Clear();
            Assert.False(Sniff("{\\rtf1\\ansi\r\n{\\v <\\}0\\{>}Hello{\\v <0}}\\par\r\n}", reporter));
            // A missing file is refused too, and it adds nothing to the messages.
            Assert.False(Sniff(null, reporter));
            Assert.Empty(reporter.Messages);
        }

        [Fact]
        public void TheTweakersStopAtTheLicenceCheckWhenNoLicenceShips()
        {
            foreach (var tweaker in new[] { "RTFPreTweaker", "RTFPostTweaker" })
            {
                // Activator wraps any exception thrown by a constructor in
                // TargetInvocationException, so the constructor's own error is the inner
                // exception.
                var error = Assert.Throws<TargetInvocationException>(() => Create(tweaker));
                Assert.IsType<InvalidOperationException>(error.InnerException);
            }
        }
    }
}

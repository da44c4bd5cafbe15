/*
 * Tests three things: byte-order-mark and heuristic encoding detection together with line-break
 * discovery, per-user settings storage with the command-line server override, and termbase
 * settings' provider addresses. Each detection case writes its bytes to a temporary file through
 * WriteFile and passes the path to FileEncoding.Detect, whose result pairs an encoding with a
 * confidence level. The settings test points XDG_CONFIG_HOME at a fresh temporary folder so stored
 * values start empty.
 */
using System;
using System.IO;
using System.Text;
using FileEncodingDetection;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.MultiTerm.Core.Settings;
using Xunit;

namespace Garletor.Core.Tests
{
    public class EncodingAndSettingsTests
    {
        /// <summary>
        /// Writes the given bytes, possibly none, to a new temporary file and returns its path.
        /// </summary>
        static string WriteFile(params byte[] bytes)
        {
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void ByteOrderMarksDecideTheEncodingAndTheFirstBreakTheLineBreak()
        {
            // EF BB BF is the UTF-8 mark, so code page 65001 is expected at Certain level; the
            // first break after 'a' is a lone \n, and the later \r\n does not change the reported
            // break.
            var utf8 = FileEncoding.Detect(WriteFile(0xef, 0xbb, 0xbf, (byte)'a', (byte)'\n', (byte)'b', (byte)'\r', (byte)'\n'), null, out var lineBreak, out var bom);
            Assert.Equal(65001, utf8.First.Encoding.CodePage);
            Assert.Equal(DetectionLevel.Certain, utf8.Second);
            Assert.True(bom);
            Assert.Equal("\n", lineBreak);

            // FF FE followed by 'a' and a zero byte reads as little-endian UTF-16, code page 1200,
            // and here the first break is \r\n.
            var utf16 = FileEncoding.Detect(WriteFile(0xff, 0xfe, (byte)'a', 0, (byte)'\r', 0, (byte)'\n', 0), null, out lineBreak);
            Assert.Equal(1200, utf16.First.Encoding.CodePage);
            Assert.Equal("\r\n", lineBreak);

            // FF FE 00 00 is the little-endian UTF-32 mark and begins with the UTF-16 one, so the
            // four-byte mark has to win and code page 12000 is expected.
            Assert.Equal(12000, FileEncoding.Detect(WriteFile(0xff, 0xfe, 0, 0, (byte)'a', 0, 0, 0), null, out lineBreak).First.Encoding.CodePage);
        }

        [Fact]
        public void WithoutAMarkTheDetectorGuessesAndAMatchingSuggestionIsLikely()
        {
            // No mark here: the umlauts and ß are multi-byte UTF-8 sequences, and the text ends in
            // a lone \r.
            var text = Encoding.UTF8.GetBytes("Grüße aus Köln, schöne Straße\r");
            var guessed = FileEncoding.Detect(WriteFile(text), null, out var lineBreak);
            Assert.Equal(65001, guessed.First.Encoding.CodePage);
            Assert.Equal(DetectionLevel.Guess, guessed.Second);
            Assert.Equal("\r", lineBreak);
            // A suggested encoding that agrees with the guess raises the level from Guess to
            // Likely.
            Assert.Equal(DetectionLevel.Likely, FileEncoding.Detect(WriteFile(text), Encoding.UTF8, out lineBreak).Second);

            // An empty file gives no encoding and Unknown, even with a suggestion.
            var empty = FileEncoding.Detect(WriteFile(), Encoding.UTF8, out lineBreak);
            Assert.Null(empty.First);
            Assert.Equal(DetectionLevel.Unknown, empty.Second);
        }

        [Fact]
        public void SettingsAreKeptPerUserAndTheCommandLineServerOverridesOnce()
        {
            // A unique folder under the temp path keeps this run's stored settings apart from any
            // other run.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid()));
            var settings = new SettingsIO(SettingScope.CurrentUser);
            settings.PutSetting("MultiTerm\\Timeouts", "Search", 15);
            // A new SettingsIO for the same scope reads 15 back, while a key never written returns
            // the supplied default.
            Assert.Equal(15, new SettingsIO(SettingScope.CurrentUser).GetSetting("MultiTerm\\Timeouts", "Search", 5));
            Assert.Equal(5, settings.GetSetting("MultiTerm\\Timeouts", "Other", 5));
            Assert.Equal("<Search>15</Search>", settings.GetXmlChunkAsString(settings.BuildXPath("MultiTerm\\Timeouts", "Search")));

            // A command-line server set after a save takes priority in Restore; after a later
            // Save, Restore returns the saved value again.
            CommunicationSettings.Save("http://server/a");
            CommunicationSettings.CommandLineBusinessServer = "http://server/b";
            Assert.Equal("http://server/b", CommunicationSettings.Restore());
            CommunicationSettings.Save("http://server/c");
            Assert.Equal("http://server/c", CommunicationSettings.Restore());
            Assert.Equal(Environment.UserName, ConnectionSettings.GetConnectionSettings().LocalUserName);
        }

        [Fact]
        public void TermbaseSettingsGiveTheirProviderAddress()
        {
            var local = new TermbaseSettings { Path = "/data/glossary.sdltb", Local = true };
            Assert.Equal(local.Path, TermbaseSettings.FromXml(local.ToXml()).Path);
            Assert.StartsWith("sdltb.file:", local.GetProviderUri().ToString());
            // A path of the form server\%\name is expected to give an http provider address on
            // that server and the last part as id.
            var remote = new TermbaseSettings { Path = "tbserver\\%\\Glossary" };
            Assert.Equal("sdltb.http://tbserver/", remote.GetProviderUri().ToString());
            Assert.Equal("Glossary", remote.GetId());
        }
    }
}

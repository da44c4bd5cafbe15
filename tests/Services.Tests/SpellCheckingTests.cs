/*
 * Tests the Hunspell-based SpellCheckerManager on files each test instance writes into its own
 * temporary folder. The standard folder holds a tiny affix file, a four-word dictionary and a
 * config that names them for en-US. The custom folder holds an empty user dictionary marked as
 * default. CreateManager builds a manager over both folders and calls LoadConfig with both config
 * streams before any checker is requested. xUnit creates a new instance per test, so every test
 * gets fresh files, and Dispose deletes the folder.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.SpellChecking.Api;
using Garletor.SpellChecking.Hunspell;
using Xunit;

namespace Garletor.Services.Tests
{
    /// <summary>Hunspell spell checking over a small affix/dictionary pair written by the test.</summary>
    public class SpellCheckingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hunspell-" + Guid.NewGuid().ToString("N"));
        private readonly string _standard;
        private readonly string _custom;

        public SpellCheckingTests()
        {
            _standard = Directory.CreateDirectory(Path.Combine(_dir, "standard")).FullName;
            _custom = Directory.CreateDirectory(Path.Combine(_dir, "custom")).FullName;
            // In Hunspell's affix format the S rule adds "s" to any word flagged S. So "worlds"
            // and "translations" count as valid, while "hello", which carries no flag, takes no
            // suffix.
            File.WriteAllText(Path.Combine(_standard, "en_US.aff"), "SET UTF-8\nTRY esianrtolcdugmphbyfvkwz\n\nSFX S Y 1\nSFX S 0 s .\n");
            // The first line is the word count (4) that Hunspell dictionaries start with, and
            // "etc." is stored with its dot.
            File.WriteAllText(Path.Combine(_standard, "en_US.dic"), "4\nhello\nworld/S\netc.\ntranslation/S\n");
            File.WriteAllText(Path.Combine(_standard, "config.xml"),
                "<dictionaries><dictionary isoCode=\"en-US\" affix=\"en_US.aff\" dictionary=\"en_US.dic\" /></dictionaries>");
            // This creates the CUSTOM files in the custom folder; the config then marks that root
            // as the default user dictionary, which is where added words are written.
            CustomDictionary.CreateNewCustomDictionary(_custom, "CUSTOM", false);
            File.WriteAllText(Path.Combine(_custom, "config.xml"),
                "<customDictionaries><language><dict fileRoot=\"CUSTOM\" default=\"true\" /></language></customDictionaries>");
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private SpellCheckerManager CreateManager()
        {
            var manager = new SpellCheckerManager(_standard, _custom, NullLogger.Instance);
            using (var standard = File.OpenRead(Path.Combine(_standard, "config.xml")))
            using (var custom = File.OpenRead(Path.Combine(_custom, "config.xml")))
            {
                manager.LoadConfig(standard, custom);
            }
            return manager;
        }

        [Fact]
        public void ChecksWordsAndSuggests()
        {
            using (var manager = CreateManager())
            {
                // The lower-case "en-us" still finds the en-US checker.
                ISpellChecker checker = manager.GetSpellChecker("en-us");
                Assert.True(checker.IsValidWord("worlds"));
                Assert.False(checker.IsValidWord("wrold"));
                // CheckWord gives null for a correct word and a list of suggestions for a wrong
                // one.
                Assert.Null(checker.CheckWord("hello"));
                Assert.Contains("world", checker.CheckWord("wrold"));
                // A language with no config entry gives null, not an exception.
                Assert.Null(manager.GetSpellChecker("de-DE"));
            }
        }

        [Fact]
        public void SentenceCheckSkipsAddressesAndRetriesAbbreviations()
        {
            using (var manager = CreateManager())
            {
                // Only "wrold" may be reported: the link and the mail address are skipped, "etc."
                // matches its dotted entry, and "translations" passes through the suffix rule.
                // Index 6 is its offset, since "hello " takes positions 0 to 5.
                var invalid = manager.GetSpellChecker("en-US").CheckSentenceIsValid(
                    "hello wrold, http://example.org/xyzzy me@qwerty.org etc. translations");
                var token = Assert.Single(invalid);
                Assert.Equal("wrold", token.Text);
                Assert.Equal(6, token.Index);
            }
        }

        [Fact]
        public void AddedAndIgnoredWordsCount()
        {
            using (var manager = CreateManager())
            {
                var checker = manager.GetSpellChecker("en-US");
                int changes = 0;
                manager.SpellCheckerChanged += (s, e) => changes++;
                // AddWord writes to the default custom dictionary, while AddIgnoreAllWord only
                // goes to the manager's ignore list. The test expects one SpellCheckerChanged
                // event for each, hence 2.
                Assert.True(checker.AddWord("garletor"));
                Assert.True(checker.AddIgnoreAllWord("zzyzx"));
                Assert.True(checker.IsValidWord("garletor") && checker.IsValidWord("zzyzx"));
                Assert.Contains("garletor", File.ReadAllLines(Path.Combine(_custom, "CUSTOM.dic")));
                Assert.Equal(2, changes);

                // Clearing the ignore list makes the ignored word invalid again. The added word,
                // kept in CUSTOM.dic, is checked once more by a new manager below.
                manager.ClearIgnoreAllList();
                Assert.True(manager.IsIgnoreAllListEmpty);
                Assert.False(checker.IsValidWord("zzyzx"));
            }
            using (var manager = CreateManager())
            {
                Assert.True(manager.GetSpellChecker("en-US").IsValidWord("garletor"));
            }
        }

        [Fact]
        public void BrokenFilesAreReported()
        {
            string list = Path.Combine(_custom, "bad.dic");
            // The header promises 3 words but only 2 follow, and the load fails with the promised
            // count in parentheses.
            File.WriteAllText(list, "3\none\ntwo\n");
            Assert.Contains("(3)", Assert.Throws<InvalidDataException>(() => CustomDictionary.Load(list)).Message);

            // With the affix file gone, CreateManager and LoadConfig still succeed; the failure
            // comes only when the en-US checker is requested.
            File.Delete(Path.Combine(_standard, "en_US.aff"));
            using (var manager = CreateManager())
            {
                Assert.Throws<SpellCheckerException>(() => manager.GetSpellChecker("en-US"));
            }
        }

        [Fact]
        public void WordSpellCheckerIsNotAvailableWithoutWord()
        {
            // The type is loaded by name with throwOnError set to true, so a missing assembly
            // fails the test at once instead of yielding null.
            var type = Type.GetType("Garletor.SpellChecking.MSWord.MSSpellCheckerExtension, Garletor.SpellChecking.MSWord", true);
            // The constructor takes a logger factory. Without the word processor installed, the
            // extension must still construct, report itself unavailable, give a failure message
            // that mentions it, and keep its name.
            var extension = (ISpellCheckerExtension)Activator.CreateInstance(type, NullLoggerFactory.Instance);
            Assert.False(extension.IsAvailable);
            Assert.Contains("Word", extension.InitialisationFailureMessage);
            Assert.Equal("Microsoft Word", extension.Name);
        }
    }
}

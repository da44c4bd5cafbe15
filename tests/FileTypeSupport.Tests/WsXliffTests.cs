/*
 * Tests for an XLIFF file type with a server extension. One test writes three small files to a
 * temporary path, runs the sniffer over each, and checks whether the file is accepted, which
 * languages are read and what gets reported. The other test builds a paragraph unit with a source,
 * a target and a length limit in its context. It then runs the segment error checker's Verify by
 * reflection and turns any thrown exception into its message, so each case compares one string.
 * Both tests reach their classes through Create by name, so a renamed class or constructor fails
 * at run time, not at compile time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Garletor.FileTypeSupport.Bilingual.WsXliff;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class WsXliffTests
    {
        /// <summary>
        /// Looks the type up by its name in the namespace, inside the assembly that holds
        /// XliffConstants, and calls the constructor that matches args, public or not. An unknown
        /// name makes GetType return null, and CreateInstance then throws.
        /// </summary>
        static object Create(string name, params object[] args) =>
            Activator.CreateInstance(typeof(XliffConstants).Assembly.GetType("Garletor.FileTypeSupport.Bilingual.WsXliff." + name),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>
        /// Keeps each report as "level: message" so a test can assert both the exact text and how
        /// many reports there were. Both overloads drop the source, origin and location.
        /// </summary>
        class Reporter : INativeTextLocationMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(level + ": " + message);
            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => Messages.Add(level + ": " + message);
        }

        [Fact]
        public void TheSnifferTakesAFileWithTheServersExtensionLevelBeforeItsFileElementAndReadsItsLanguages()
        {
            // GetTempFileName creates an empty file, and all three cases overwrite it. The finally
            // block removes it even when an assertion fails.
            var path = Path.GetTempFileName();
            try
            {
                var sniffer = (INativeFileSniffer)Create("WsXliffSniffer");
                var reporter = new Reporter();
                // The root element with the XLIFF 1.2 namespace and the iws prefix. Every case
                // reuses it, so only the part after the root differs.
                const string head = "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:iws=\"http://www.idiominc.com/ws/asset\">";

                // The extension level is a direct child of xliff and comes before file. The
                // languages the sniffer reports come from the attributes on file.
                File.WriteAllText(path, head + "<iws:extension-level>2</iws:extension-level>" +
                    "<file source-language=\"en-US\" target-language=\"de-DE\" original=\"a\" datatype=\"html\"><body/></file></xliff>");
                // Only the path and the reporter are passed and the other arguments are null, so
                // the result rests on the file content alone.
                var info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                Assert.Equal("en-US", info.DetectedSourceLanguage.First.IsoAbbreviation);
                // The detected language is a pair: First is the language, Second is how sure the
                // sniffer is.
                Assert.Equal(DetectionLevel.Certain, info.DetectedSourceLanguage.Second);
                Assert.Equal("de-DE", info.DetectedTargetLanguage.First.IsoAbbreviation);

                // Only an extension level before the file element counts.
                File.WriteAllText(path, head + "<file source-language=\"en-US\"><header><iws:extension-level>2</iws:extension-level></header></file></xliff>");
                // Here the extension level sits inside the header of file, so it comes after the
                // file element starts and the file is rejected.
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                // The rejection above reported nothing, so a file without a leading extension
                // level is turned down quietly.
                Assert.Empty(reporter.Messages);

                // A file that breaks off after the extension level is not taken, and is reported.
                File.WriteAllText(path, head + "<iws:extension-level>2</iws:extension-level><oops></xliff>");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                // The two earlier sniffs added no messages, so the broken file accounts for
                // exactly one, reported at Warning level.
                Assert.Equal("Warning: Cannot sniff the stream", Assert.Single(reporter.Messages));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheErrorCheckerStopsAtATargetThatChangesThePlaceholdersHasATagPairOrIsTooLong()
        {
            var factory = new DocumentItemFactory();
            var properties = factory.PropertiesFactory;

            // Deletions are reported by the TagId ("2") and additions by the display text ("ph3"),
            // which is why the two are set to different values.
            Func<string, IAbstractMarkupData> ph = id =>
            {
                var tagProperties = properties.CreatePlaceholderTagProperties("<ph id=\"" + id + "\"/>");
                tagProperties.TagId = new TagId(id);
                tagProperties.DisplayText = "ph" + id;
                return factory.CreatePlaceholderTag(tagProperties);
            };
            Func<string, IAbstractMarkupData> text = value => factory.CreateText(properties.CreateTextProperties(value));
            // A b tag pair around one text. Its display text "b" appears in the error message.
            Func<string, IAbstractMarkupData> tagPair = value =>
            {
                var pair = factory.CreateTagPair(properties.CreateStartTagProperties("<b>"), properties.CreateEndTagProperties("</b>"));
                pair.TagProperties.DisplayText = "b";
                pair.Add(text(value));
                return pair;
            };

            // Checks one target against the source "Hello {1} world {2}" of a unit with at most 12 characters.
            Func<IAbstractMarkupData[], string> verify = target =>
            {
                var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
                unit.Properties.Contexts = properties.CreateContextProperties();
                var context = properties.CreateContextInfo("WorldServer");
                // The checker reads the limit of 12 from this metadata on the unit's context. The
                // source text "Hello " plus " world" is exactly 12 characters.
                context.SetMetaData("max_segment_length", "12");
                unit.Properties.Contexts.Contexts.Add(context);
                var segmentProperties = factory.CreateSegmentPairProperties();
                // Segment id 7 is quoted at the start of every error message.
                segmentProperties.Id = new SegmentId("7");
                var source = factory.CreateSegment(segmentProperties);
                foreach (var item in new[] { text("Hello "), ph("1"), text(" world"), ph("2") })
                {
                    source.Add(item);
                }
                // Source and target share one properties object, so both carry the same id.
                var targetSegment = factory.CreateSegment(segmentProperties);
                foreach (var item in target)
                {
                    targetSegment.Add(item);
                }
                unit.Source.Add(source);
                unit.Target.Add(targetSegment);

                // The file name passed to the constructor appears in each message as "in file
                // file.xlf".
                var checker = Create("SegmentErrorChecker", "file.xlf");
                try
                {
                    // Invoke wraps whatever Verify throws in a TargetInvocationException. The
                    // catch unwraps it, and a null return means the target passed.
                    checker.GetType().GetMethod("Verify").Invoke(checker, new object[] { unit, factory.CreateSegmentPair(source, targetSegment) });
                    return null;
                }
                catch (TargetInvocationException e)
                {
                    return e.InnerException.Message;
                }
            };

            // Reordering the placeholders is accepted. The set is still {1, 2}, and the target's
            // text is 10 characters.
            Assert.Null(verify(new[] { ph("2"), text("Hallo "), ph("1"), text("Welt") }));
            // Placeholder 2 is missing, so it is reported by its id.
            Assert.Equal("segment 7 in file file.xlf: Placeholder deleted: 2", verify(new[] { text("Hallo "), ph("1"), text("Welt") }));
            // The extra placeholder 3 is reported by its display text.
            Assert.Equal("segment 7 in file file.xlf: Placeholder added: ph3", verify(new[] { ph("1"), ph("2"), ph("3") }));
            // Both placeholders are present, yet the tag pair alone is rejected.
            Assert.Equal("segment 7 in file file.xlf: Tag pair b in the target: only placeholders can be written back",
                verify(new[] { ph("1"), tagPair("Hallo"), ph("2") }));
            // The placeholders match, but the text comes to 13 characters ("Hallo " plus "
            // Welt!!"), one over the limit of 12.
            Assert.Equal("segment 7 in file file.xlf: The max size is exceeded", verify(new[] { text("Hallo "), ph("1"), text(" Welt!!"), ph("2") }));
        }
    }
}

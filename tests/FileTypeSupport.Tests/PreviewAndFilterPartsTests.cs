/*
 * Tests several separate filter helpers, each with small inputs built in the test: the Java
 * preview annotator on a paragraph unit, the preview image compressor on a generated PNG data URI,
 * the SubRip sniffer and tag writer reached by reflection, and the converter helpers that read a
 * context's sid and pull an entry out of a zip package. No state is shared between tests. Tests
 * that use temp files delete them in finally blocks, so a failing assertion still cleans up.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Garletor.Core.Bcm.BcmConverters.Extensions;
using Garletor.Core.Bcm.BcmConverters.Helpers;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.JavaResource.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.SubRip;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class PreviewAndFilterPartsTests
    {
        /// <summary>
        /// Keeps the last paragraph unit handed on by the annotator, so the test can check the same
        /// instance comes out; a second call would overwrite the first.
        /// </summary>
        class LastUnit : AbstractBilingualContentHandler
        {
            public IParagraphUnit Unit;
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => Unit = paragraphUnit;
        }

        [Fact]
        public void TheJavaPreviewAnnotatorDropsDeletionsAndFeedbackThenMarksEachSegment()
        {
            var factory = new DocumentItemFactory();
            var properties = factory.PropertiesFactory;
            IText Text(string text) => factory.CreateText(properties.CreateTextProperties(text));
            // Puts the text inside the marker and returns the marker, so it can be added to the
            // segment in one expression.
            IRevisionMarker Marker(IRevisionMarker marker, string text)
            {
                marker.Add(Text(text));
                return marker;
            }

            var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var pairProperties = factory.CreateSegmentPairProperties();
            // This id 7 is the number that shows up after "DELIMITER" in the start annotation.
            pairProperties.Id = new SegmentId(7);
            var source = factory.CreateSegment(pairProperties);
            source.Add(Text("Keep "));
            source.Add(Marker(factory.CreateRevision(properties.CreateRevisionProperties(RevisionType.Delete)), "deleted "));
            source.Add(Marker(factory.CreateFeedback(properties.CreateFeedbackProperties(RevisionType.FeedbackAdded)), "added "));
            source.Add(Marker(factory.CreateFeedback(properties.CreateFeedbackProperties(RevisionType.FeedbackDeleted)), "removed "));
            source.Add(factory.CreatePlaceholderTag(properties.CreatePlaceholderTagProperties("<br/>")));
            unit.Source.Add(source);
            unit.Target.Add(factory.CreateSegment(pairProperties));

            var output = new LastUnit();
            var annotator = new JavaBilingualSegmentAnnotator { ItemFactory = factory, Output = output };
            annotator.ProcessParagraphUnit(unit);

            Assert.Same(unit, output.Unit);
            var puId = unit.Properties.ParagraphUnitId.Id;
            // Expected shape: start prefix, paragraph unit id, "DELIMITER", segment id, start
            // suffix, then the kept content, then the end annotation.
            Assert.Equal(AnnotationHelpers.StartAnnotationPrefix + puId + "DELIMITER7" + AnnotationHelpers.StartAnnotationSuffix + "Keep added <br/>" + AnnotationHelpers.EndAnnotation, source.ToString());
            Assert.False(source.OfType<IRevisionMarker>().Any());
            Assert.Empty(unit.Target.AllSubItems.OfType<ISegment>().Single());

            // Round trip: extracting with the paragraph unit id gives back "<puId>DELIMITER7" as
            // the id and the content without the annotations as the remaining text.
            var id = new AnnotationHelpers().ExtractSegmentId(puId, source.ToString(), out var remaining);
            Assert.Equal(puId + "DELIMITER7", id);
            Assert.Equal("Keep added <br/>", remaining);
        }

        [Fact]
        public void ALargeTransparentImageBecomesASmallerPaletteImage()
        {
            // A fixed seed gives the same random colours, and so the same encoded sizes, on every
            // run.
            var random = new Random(1);
            string source;
            using (var bitmap = new Bitmap(160, 160, PixelFormat.Format32bppArgb))
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        // The first 8 of 160 columns are fully transparent (alpha 0) and the rest
                        // are opaque with random colours. The compressor therefore gets an image
                        // with both transparency and many colours.
                        bitmap.SetPixel(x, y, Color.FromArgb(x < 8 ? 0 : 255, random.Next(256), random.Next(256), random.Next(256)));
                    }
                }
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    source = "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
                }
            }

            // The result must keep the data URI prefix, be shorter than the input, and decode to a
            // 160×160 image in 8bpp indexed format.
            var compressed = PreviewImageUtils.CompressBase64(source);
            Assert.StartsWith("data:image/png;base64,", compressed);
            Assert.True(compressed.Length < source.Length);
            // Substring(22) skips "data:image/png;base64,", which is 22 characters long, leaving
            // only the base64 payload.
            using (var image = (Bitmap)Image.FromStream(new MemoryStream(Convert.FromBase64String(compressed.Substring(22)))))
            {
                Assert.Equal(new Size(160, 160), image.Size);
                Assert.Equal(PixelFormat.Format8bppIndexed, image.PixelFormat);
            }
            // With this tiny payload, Assert.Same requires the very same string instance back, not
            // an equal copy.
            Assert.Same("data:image/png;base64,AAAA", PreviewImageUtils.CompressBase64("data:image/png;base64,AAAA"));
        }

        [Fact]
        public void TheSubRipSnifferKnowsSubtitlesByTheirTimings()
        {
            // The sniffer is looked up by full type name in the assembly of
            // EmbeddedContentProcessorSettings and is used only through INativeFileSniffer.
            var sniffer = (INativeFileSniffer)Activator.CreateInstance(typeof(EmbeddedContentProcessorSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.SubRip.SubRipSniffer"));
            var path = Path.GetTempFileName();
            try
            {
                // A cue whose timings use commas before the milliseconds is accepted, and the
                // sniffer records "\n" as the file's line break in its metadata.
                File.WriteAllText(path, "1\n00:00:01,000 --> 00:00:04,000\nHello\n");
                var info = sniffer.Sniff(path, null, null, null, null);
                Assert.True(info.IsSupported);
                Assert.Equal("\n", info.GetMetaData("LineBreakType"));

                // The same cue with dots in the timings is rejected. A path that does not exist
                // also gives an unsupported result rather than an exception.
                File.WriteAllText(path, "1\n00:00:01.000 --> 00:00:04.000\nHello\n");
                Assert.False(sniffer.Sniff(path, null, null, null, null).IsSupported);
                Assert.False(sniffer.Sniff(path + ".missing", null, null, null, null).IsSupported);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheSubRipWriterTurnsQuickInsertTagsIntoItsOwnTags()
        {
            var writerType = typeof(EmbeddedContentProcessorSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.SubRip.QuickInsertWriter");
            // Passing true lets Activator use a non-public parameterless constructor.
            var writer = Activator.CreateInstance(writerType, true);
            // Invokes a public instance method, found by name, with the tag as its single
            // argument.
            object Call(string method, object tag) => writerType.GetMethod(method).Invoke(writer, new[] { tag });

            var properties = new DocumentItemFactory().PropertiesFactory;
            var bold = properties.CreateStartTagProperties("<w:b/>");
            // Only the start tag with id "qBold" maps to "<b>". A "<span>" start tag with id
            // "Bold" gives null, as does a "</span>" end tag, while "</w:b>" maps to "</b>".
            bold.TagId = new TagId("qBold");
            var other = properties.CreateStartTagProperties("<span>");
            other.TagId = new TagId("Bold");

            Assert.Equal("<b>", ((IStartTagProperties)Call("InlineStartTag", bold)).TagContent);
            Assert.Null(Call("InlineStartTag", other));
            Assert.Null(Call("InlineEndTag", properties.CreateEndTagProperties("</span>")));
            Assert.Equal("</b>", ((IEndTagProperties)Call("InlineEndTag", properties.CreateEndTagProperties("</w:b>"))).TagContent);
        }

        [Fact]
        public void TheConverterHelpersReadAContextsSidAndAFileOutOfAPackage()
        {
            // Three cases: a type id of "GARLETOR:SID" yields the description, otherwise the
            // "garletor:spiceid" metadata entry is used, and a context with neither yields null.
            Assert.Equal("S-12", new ContextDefinition { TypeId = "GARLETOR:SID", Description = "S-12" }.GetSidValue());
            var spice = new ContextDefinition { TypeId = "x:para" };
            spice.Metadata["garletor:spiceid"] = "P-3";
            Assert.Equal("P-3", spice.GetSidValue());
            Assert.Null(new ContextDefinition { TypeId = "x:para" }.GetSidValue());

            var path = Path.GetTempFileName();
            try
            {
                // The writer is the inner using, so it is disposed first and its entry stream is
                // closed before the archive is written to disk.
                using (var zip = ZipFile.Open(path, ZipArchiveMode.Update))
                using (var writer = new StreamWriter(zip.CreateEntry("skeleton.xml").Open()))
                {
                    writer.Write("<skeleton/>");
                }
                // The named entry comes back as its text. A missing entry gives an empty string,
                // not null.
                Assert.Equal("<skeleton/>", DependencyFileExtractor.Extract(path, "skeleton.xml"));
                Assert.Equal(string.Empty, DependencyFileExtractor.Extract(path, "other.xml"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

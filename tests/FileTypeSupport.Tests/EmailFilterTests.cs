/*
 * Checks the email filter. Its parser and writer fail in their constructors when no licence is
 * available, and Annotate wraps each target segment in encoded start and end markers. Transform
 * turns HTML carrying those markers into a preview page with sig elements, links without targets,
 * its own generator and charset meta, and an injected script and style. A text collector builds
 * plain subject text from a target paragraph. The types are built by reflection with non-public
 * constructors allowed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.Email;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using DocumentItemFactory = Garletor.FileTypeSupport.Framework.Bilingual.DocumentItemFactory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;
using File = System.IO.File;

namespace Garletor.FileTypeSupport.Tests
{
    public class EmailFilterTests
    {
        /// <summary>
        /// The name is relative to the Email namespace, and true lets Activator use a non-public
        /// constructor.
        /// </summary>
        static object Create(string name) =>
            Activator.CreateInstance(typeof(EmailPreviewTransformationComponent).Assembly.GetType("Garletor.FileTypeSupport.Filters.Email." + name), true);

        [Fact]
        public void TheParserAndTheWriterStopAtTheirLicenceCheckWhenNoLicenceShips()
        {
            // Activator wraps a constructor's exception in TargetInvocationException. The real
            // failure is the inner InvalidOperationException.
            var parser = Assert.Throws<TargetInvocationException>(() => Create("Parser.EmailParser"));
            Assert.IsType<InvalidOperationException>(parser.InnerException);
            var writer = Assert.Throws<TargetInvocationException>(() => Create("Writer.EmailWriter"));
            Assert.IsType<InvalidOperationException>(writer.InnerException);
        }

        [Fact]
        public void ThePreviewMarksEachSegmentAndTurnsTheRenderedMessageIntoAPageWithSigElementsAndNoLinks()
        {
            var transcoder = new AnnotationTranscoder();
            var preview = new EmailPreviewTransformationComponent();

            // A target that starts with text takes the markers into that text; one that starts with
            // a tag gets marker texts of its own.
            var plain = new Segment("1") { Id = "7" };
            plain.Add(new TextMarkup("Hallo"));
            var tagged = new Segment("2") { Id = "8" };
            tagged.Add(new TagPair("t1", 1));
            var source = new Paragraph();
            foreach (var number in new[] { "1", "2" })
            {
                var segment = new Segment(number);
                segment.Add(new TextMarkup("Hello"));
                source.Add(segment);
            }
            var target = new Paragraph();
            target.Add(plain);
            target.Add(tagged);
            var file = new Garletor.Core.Bcm.BcmModel.File("f1");
            file.ParagraphUnits.Add(new ParagraphUnit("u1", source, target));
            preview.Annotate(new Document("doc", "en-US", "de-DE", new[] { file }));
            var start = transcoder.Encode("GARLETOR/7/GARLETOR");
            // The plain segment still has a single text child, with the markers joined onto its
            // text.
            Assert.Equal(start + "Hallo" + transcoder.Encode("GARLETOR/-/7/GARLETOR"), ((TextMarkup)plain.Children.Single()).Text);
            // The tagged segment gets separate marker texts before and after its tag pair.
            Assert.Equal(new[] { typeof(TextMarkup), typeof(TagPair), typeof(TextMarkup) }, tagged.Children.Select(child => child.GetType()));

            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // The input already carries the markers around content that includes a link, as an
                // annotated, rendered message would.
                File.WriteAllText(input, "<html><head><meta name=\"Generator\" content=\"Mail\"><meta charset=\"iso-8859-1\"></head>" +
                    "<body><p>" + start + "Hallo <a href=\"http://example.test\">Welt</a>" + transcoder.Encode("GARLETOR/-/7/GARLETOR") + "</p></body></html>");
                preview.Transform(input, output);
                var page = File.ReadAllText(output);

                // The markers become a sig element carrying the segment id, and the link loses its
                // href.
                Assert.Contains("<p><sig data-segment-id=\"7\">Hallo <a>Welt</a></sig></p>", page);
                // The message's own generator and charset meta are removed, and a generator meta
                // naming the filter is added.
                Assert.DoesNotContain("Mail", page);
                Assert.DoesNotContain("iso-8859-1", page);
                Assert.Contains("<meta name=\"generator\" content=\"Garletor.FileTypeSupport.Filters.Email ", page);
                // The preview script and styles are injected into the page.
                Assert.Contains("function garletor_setActiveHighlight", page);
                Assert.Contains(".garletor_email_row", page);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void AMessageWhosePageHeadHasNoMetaElementsIsPreviewedWithTheGeneratorAndCharset()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A head without meta elements still gets a UTF-8 charset and the generator meta.
                File.WriteAllText(input, "<html><head><title>Mail</title></head><body><p>Hallo</p></body></html>");
                new EmailPreviewTransformationComponent().Transform(input, output);
                var page = File.ReadAllText(output);

                Assert.Contains("charset=\"UTF-8\"", page);
                Assert.Contains("<meta name=\"generator\" content=\"Garletor.FileTypeSupport.Filters.Email ", page);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSubjectTextLeavesOutTagsAndDeletedRevisions()
        {
            var factory = new DocumentItemFactory();
            var properties = factory.PropertiesFactory;
            // The target paragraph of a new unit serves as the container.
            var paragraph = factory.CreateParagraphUnit(Framework.NativeApi.LockTypeFlags.Unlocked).Target;
            paragraph.Add(factory.CreateText(properties.CreateTextProperties("Re: ")));
            paragraph.Add(factory.CreatePlaceholderTag(properties.CreatePlaceholderTagProperties("<br/>")));
            var deleted = factory.CreateRevision(factory.CreateRevisionProperties(Framework.BilingualApi.RevisionType.Delete));
            deleted.Add(factory.CreateText(properties.CreateTextProperties("old ")));
            paragraph.Add(deleted);
            var inserted = factory.CreateRevision(factory.CreateRevisionProperties(Framework.BilingualApi.RevisionType.Insert));
            inserted.Add(factory.CreateText(properties.CreateTextProperties("new ")));
            paragraph.Add(inserted);
            var bold = factory.CreateTagPair(properties.CreateStartTagProperties("<b>"), properties.CreateEndTagProperties("</b>"));
            bold.Add(factory.CreateText(properties.CreateTextProperties("plan")));
            paragraph.Add(bold);

            var collector = Create("Writer.ParagraphUnitTextCollector");
            // Text, inserted revisions and tag pair contents are kept. The placeholder and the
            // deleted revision are left out, which gives "Re: new plan".
            Assert.Equal("Re: new plan", collector.GetType().GetMethod("Collect").Invoke(collector, new object[] { paragraph }));
        }
    }
}

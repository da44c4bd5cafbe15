/*
 * Tests utility classes: XML-serializable collections that write a count attribute and read their
 * items back, even mid-document, and a dictionary whose Add replaces existing keys. It also tests
 * background stream copying that reports bytes read through an event, and SQL quote doubling.
 * Terms and Term give the collection a concrete item type that reads and writes a single term
 * element.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Garletor.Core.Utilities;
using Garletor.Core.Utilities.IO;
using Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess;
using Xunit;

namespace Garletor.Core.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void CollectionsWriteTheirCountAndReadTheirItemsBack()
        {
            var terms = new Terms { new Term { Text = "house" }, new Term { Text = "home" } };
            var xml = XmlUtil.Serialize(terms);
            // The collection writes its item count as an attribute of its wrapping element.
            Assert.Contains("<terms count=\"2\">", xml);
            var read = XmlUtil.Deserialize<Terms>(xml);
            Assert.Equal(2, read.Count);
            Assert.Equal("home", read[1].Text);
            // An index past the end returns null rather than throwing.
            Assert.Null(read[2]);
        }

        [Fact]
        public void ACollectionInsideADocumentLeavesWhatFollowsIt()
        {
            using (var reader = XmlReader.Create(new StringReader("<doc><terms><term>house</term></terms><term>other</term></doc>")))
            {
                // The reader is left on the terms element, and ReadXml must consume exactly
                // through its end tag so the sibling term stays for the caller.
                reader.ReadStartElement("doc");
                var terms = new Terms();
                terms.ReadXml(reader);
                Assert.Equal("house", terms.Single().Text);
                Assert.Equal("other", reader.ReadElementContentAsString("term", ""));
            }
        }

        [Fact]
        public void AddingAnExistingKeyReplacesItsValue()
        {
            var dictionary = new SynchronisedGenericDictionary<string, int> { { "a", 1 } };
            // Add on an existing key overwrites the value instead of throwing, so one entry
            // remains.
            dictionary.Add("a", 2);
            Assert.Equal(2, dictionary["a"]);
            Assert.Single(dictionary);
        }

        [Fact]
        public void StreamsAreCopiedToTheEndInTheBackground()
        {
            var source = new MemoryStream(new byte[2500]);
            var destination = new MemoryStream();
            long bytesRead = -1;
            using (var done = new ManualResetEventSlim())
            {
                var copier = new AsyncStreamUtil(false);
                // The handler records the reported total and signals the wait.
                copier.AsyncStreamInfo += (sender, e) => { bytesRead = e.BytesRead; done.Set(); };
                copier.ReadToEnd(source, destination, 1000);
                // The copy runs in the background, so the test waits up to ten seconds for the
                // event before checking the totals.
                Assert.True(done.Wait(10000));
            }
            Assert.Equal(2500, bytesRead);
            Assert.Equal(2500, destination.Length);
        }

        [Fact]
        public void QuotesAreDoubledForSql()
        {
            Assert.Equal("O''Neil", Utils.SqlEncode("O'Neil"));
        }

        public class Terms : XmlSerializableCollection<Term>
        {
            /// <summary>
            /// The base receives the collection element name terms and the item element name term.
            /// </summary>
            public Terms() : base("terms", "term") { }
        }

        public class Term : IXmlSerializable
        {
            public string Text { get; set; }
            public XmlSchema GetSchema() => null;
            /// <summary>
            /// MoveToContent skips anything before the element, such as whitespace, so the read
            /// starts at the term element.
            /// </summary>
            public void ReadXml(XmlReader reader) { reader.MoveToContent(); Text = reader.ReadElementContentAsString("term", ""); }
            public void WriteXml(XmlWriter writer) => writer.WriteElementString("term", Text);
        }
    }
}

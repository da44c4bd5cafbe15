/*
 * Tests the XML processors that turn termbase entry, definition and list XML into entities. The
 * shared Entry is read, written back with ToXml and read again, and is also compressed to short
 * element names and expanded back. The shared Definition is parsed into fields by level with their
 * structure and languages, and is reused with sort options inserted into it.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class XmlProcessorTests
    {
        /// <summary>
        /// The entry is concept 12 with entry class 3 and one origination. It has a Note that holds
        /// an escaped ampersand and an xref, a Source nested in the Note, two English terms (the
        /// first with a Status) and one German term.
        /// </summary>
        internal const string Entry =
            "<conceptGrp><concept>12</concept><system type=\"entryClass\">3</system>" +
            "<transacGrp><transac type=\"origination\">anna</transac><date>2020-03-05T14:07:09</date></transacGrp>" +
            "<descripGrp><descrip type=\"Note\">a &amp; b <xref Tlink=\"English:cat\">cat</xref></descrip>" +
            "<descripGrp><descrip type=\"Source\">book</descrip></descripGrp></descripGrp>" +
            "<languageGrp><language type=\"English\" lang=\"EN-US\"/>" +
            "<termGrp><term>cat</term><descripGrp><descrip type=\"Status\">approved</descrip></descripGrp></termGrp>" +
            "<termGrp><term>kitty</term></termGrp></languageGrp>" +
            "<languageGrp><language type=\"German\" lang=\"DE-DE\"/><termGrp><term>Katze</term></termGrp></languageGrp></conceptGrp>";

        [Fact]
        public void EntryXmlIsReadIntoFieldsIndexesTermsAndHistory()
        {
            var entry = EntryXmlProcessor.GetEntryEntity(Entry);

            Assert.Equal(12, entry.Id);
            Assert.Equal(3, entry.EntryClass);
            Assert.Equal("anna", entry.Transactions.Single().Name);
            Assert.Equal(TransactionType.Origination, entry.Transactions.Single().Type);
            var note = entry.Fields.Single();
            Assert.Equal("Note", note.Name);
            // The note value keeps its inner markup as written, escaping included. Its xref is
            // also parsed into a Tlink reference with language English and value cat.
            Assert.Equal("a &amp; b <xref Tlink=\"English:cat\">cat</xref>", note.Value);
            Assert.Equal(ReferenceType.Tlink, note.References.Single().Type);
            Assert.Equal("English", note.References.Single().Language);
            Assert.Equal("cat", note.References.Single().Value);
            // The nested descripGrp becomes a child field of the note, not a second entry field,
            // which is why Fields.Single() above holds.
            Assert.Equal("book", note.Fields.Single().Value);
            // Each languageGrp becomes one index, labelled by its language type and keyed by its
            // lang locale, in document order.
            Assert.Equal(new[] { "English:EN-US", "German:DE-DE" }, entry.Indexes.Select(i => i.Label + ":" + i.Locale));
            Assert.Equal(new[] { "cat", "kitty" }, entry.Indexes[0].Terms.Select(t => t.Value));
            Assert.Equal("approved", entry.Indexes[0].Terms[0].Fields.Single().Value);
            // Terms without history get an origination and a modification.
            Assert.Equal("Origination Modification", string.Join(" ", entry.Indexes[1].Terms[0].Transactions.Select(t => t.Type)));
        }

        [Fact]
        public void MissingOrForeignXmlGivesNoEntry()
        {
            // Null input and XML whose root is not conceptGrp both give null rather than an
            // exception.
            Assert.Null(EntryXmlProcessor.GetEntryEntity(null));
            Assert.Null(EntryXmlProcessor.GetEntryEntity("<hitlist/>"));
        }

        [Fact]
        public void WrittenEntryReadsBackTheSame()
        {
            var entry = EntryXmlProcessor.GetEntryEntity(Entry);
            // Marking kitty deleted checks that the written termGrp carries delete="true" but
            // keeps the term, so it still reads back in order.
            entry.Indexes[0].Terms[1].IsDeleted = true;

            var xml = EntryXmlProcessor.ToXml(entry);
            var again = EntryXmlProcessor.GetEntryEntity(xml);

            Assert.Equal(12, again.Id);
            Assert.Equal(3, again.EntryClass);
            Assert.Equal(entry.Fields[0].Value, again.Fields[0].Value);
            Assert.Equal("book", again.Fields[0].Fields[0].Value);
            Assert.Equal(new[] { "cat", "kitty", "Katze" }, again.Indexes.SelectMany(i => i.Terms).Select(t => t.Value));
            Assert.Equal("DE-DE", again.Indexes[1].Locale);
            Assert.Contains("<termGrp delete=\"true\"><term>kitty</term>", xml);
        }

        [Fact]
        public void WrittenHistoryDateDoesNotFollowTheUserCulture()
        {
            var entry = EntryXmlProcessor.GetEntryEntity(Entry);
            // The culture is restored in finally, so a failing assert cannot leave fi-FI on the
            // thread for later tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
                Assert.Contains("<date>2020-03-05T14:07:09</date>", EntryXmlProcessor.ToXml(entry));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CompressedEntryUsesShortNamesThatFiltersSelectAndExpandsBack()
        {
            var compressed = EntryXmlProcessor.CompressEntryXml(Entry);
            var document = new XmlDocument();
            document.LoadXml(compressed);

            // In the compressed form conceptGrp, languageGrp, language and termGrp become cG, lG,
            // l and tG, while attributes keep their names. So this XPath finds the two English
            // terms.
            Assert.Equal(2, document.SelectNodes("/cG/lG[l/@type='English' and l/@lang='EN-US']/tG").Count);
            // DeepEquals compares whole trees, so expansion must restore every element and
            // attribute, not just the text.
            Assert.True(XNode.DeepEquals(XElement.Parse(Entry), XElement.Parse(EntryXmlProcessor.DecompressEntryXml(compressed))));
            // Compressing already compressed XML returns it unchanged.
            Assert.Equal(compressed, EntryXmlProcessor.CompressEntryXml(compressed));
            Assert.Null(EntryXmlProcessor.DecompressEntryXml(null));
        }

        /// <summary>
        /// An entry level holds Note (multiple, optional) with a mandatory single Source inside it.
        /// The index level holds Definition and the term level holds Status. Status is a picklist
        /// with two values and history Fcx, and the termbase has English and Arabic.
        /// </summary>
        internal const string Definition =
            "<Output><TermbaseDescription>Law terms</TermbaseDescription><Object><Tree>" +
            "<Node ID=\"0\"><TextChild>Entry level</TextChild><NodeType>0</NodeType><Mandatory>1</Mandatory><Multiply>1</Multiply>" +
            "<Node ID=\"0\"><TextChild>Note</TextChild><NodeType>1</NodeType><Mandatory>0</Mandatory><Multiply>1</Multiply>" +
            "<Node ID=\"0\"><TextChild>Source</TextChild><NodeType>1</NodeType><Mandatory>1</Mandatory><Multiply>0</Multiply></Node></Node>" +
            "<Node ID=\"0\"><TextChild>Index level</TextChild><NodeType>2</NodeType><Mandatory>1</Mandatory><Multiply>1</Multiply>" +
            "<Node ID=\"0\"><TextChild>Definition</TextChild><NodeType>1</NodeType><Mandatory>0</Mandatory><Multiply>0</Multiply></Node>" +
            "<Node ID=\"0\"><TextChild>Term level</TextChild><NodeType>3</NodeType><Mandatory>1</Mandatory><Multiply>1</Multiply>" +
            "<Node ID=\"0\"><TextChild>Status</TextChild><NodeType>1</NodeType><Mandatory>0</Mandatory><Multiply>0</Multiply></Node>" +
            "</Node></Node></Node></Tree>" +
            "<Languages><ItemLocale>EN-US</ItemLocale><ItemText>English</ItemText><ItemLocale>AR-SA</ItemLocale><ItemText>Arabic</ItemText></Languages>" +
            "<TerminologyFields>" +
            "<Node ID=\"0\"><TextChild>Note</TextChild><Structure><Type>Text</Type><History>F</History></Structure></Node>" +
            "<Node ID=\"0\"><TextChild>Source</TextChild><Structure><Type>Text</Type><History>F</History></Structure></Node>" +
            "<Node ID=\"0\"><TextChild>Definition</TextChild><Structure><Type>Multimedia File</Type><History>F</History></Structure></Node>" +
            "<Node ID=\"0\"><TextChild>Status</TextChild><Structure><Type>Picklist</Type><History>Fcx</History>" +
            "<PicklistValue>approved</PicklistValue><PicklistValue>draft</PicklistValue></Structure></Node>" +
            "</TerminologyFields></Object><Schema/></Output>";

        [Fact]
        public void DefinitionGivesFieldsByLevelWithTheirStructureAndTheLanguages()
        {
            var definition = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(Definition);

            // Tree fields are joined to TerminologyFields by label, mapping Text to String,
            // Multimedia File to MultiMediaFile and Picklist to PickList. Source, nested under
            // Note, appears only as Note's child.
            Assert.Equal(new[] { "Note:EntryLevel:String", "Definition:IndexLevel:MultiMediaFile", "Status:TermLevel:PickList" },
                definition.Fields.Select(f => f.Label + ":" + f.Level + ":" + f.Type));
            var note = definition.Fields[0];
            Assert.True(note.Multiple);
            Assert.False(note.Mandatory);
            Assert.True(note.DefinitionFieldsEntity.Single().Mandatory);
            Assert.Equal("Source", note.DefinitionFieldsEntity.Single().Label);
            Assert.Equal(new[] { "approved", "draft" }, definition.Fields.PickListMap["Status"]);
            // A History of Fcx reads as true, while F reads as false.
            Assert.True(definition.Fields[2].History);
            Assert.False(note.History);
            Assert.Equal(new[] { "English:EN-US", "Arabic:AR-SA" }, definition.Indices.Select(i => i.Label + ":" + i.Locale));
            // Arabic's AR-SA locale marks its index bidirectional.
            Assert.True(definition.Indices[1].IsBidirectional);
            Assert.Equal(Definition, definition.DefinitionXml);
        }

        [Fact]
        public void SortOptionsAreCaseInsensitiveAndIgnoreNonAlphaUnlessTheDefinitionSaysOtherwise()
        {
            var plain = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(Definition);
            // The options are inserted after Schema; 1 and false are both read as booleans.
            // Without them the defaults are case-insensitive and ignoring non-alphabetic
            // characters.
            var set = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(
                Definition.Replace("<Schema/>", "<Schema/><CaseSensitive>1</CaseSensitive><IgnoreNonAlpha>false</IgnoreNonAlpha>"));

            Assert.False(plain.CaseSensitive);
            Assert.True(plain.IgnoreNonAlpha);
            Assert.True(set.CaseSensitive);
            Assert.False(set.IgnoreNonAlpha);
        }

        [Fact]
        public void TermbaseListGivesOneEntityPerTermbase()
        {
            // A termbase without physicalName takes its name as the physical name. Local 1 marks
            // it local, and started defaults to false.
            var termbases = TermbaseXmlProcessor.GetTermbaseEntities(
                "<termbases><termbase><name>Law</name><description>Legal</description><physicalName>law01</physicalName><started>true</started></termbase>" +
                "<termbase><name>Local</name><local>1</local></termbase></termbases>");

            Assert.Equal(new[] { "Law:law01:True:False", "Local:Local:False:True" },
                termbases.Select(t => t.Name + ":" + t.PhysicalName + ":" + t.Started + ":" + t.IsLocalTermbase));
            Assert.Equal("Legal", termbases[0].Description);
            // An empty string gives an empty list rather than null or an exception.
            Assert.Empty(TermbaseXmlProcessor.GetTermbaseEntities(""));
        }
    }
}

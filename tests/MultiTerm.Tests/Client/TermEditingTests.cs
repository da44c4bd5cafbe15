/*
 * Tests the term editing controller against a fake page that answers its script calls from a table
 * and records the arguments of each call. init loads the entry, schema and permissions through
 * these calls and shows the entry by calling applyLayout. The tests then edit a term through the
 * id found in that shown XML and check the XML handed to saveEntry, or check that an entry
 * starting with an XML declaration is still shown.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;
using Garletor.MultiTerm.Client.TermEditing.mtixedit;
using Xunit;

namespace Garletor.MultiTerm.Tests.Client
{
    public class TermEditingTests
    {
        /// <summary>
        /// The schema allows one conceptGrp holding languageGrp elements, each with a language
        /// element restricted to English or German and termGrp elements holding a term.
        /// </summary>
        private const string Schema = @"<Schema><ElementType name='classes'>
  <ElementType name='conceptGrp' ID='0'><Occurences><Level minOccurs='1' maxOccurs='1'/></Occurences>
    <ElementType name='languageGrp' ID='1'>
      <ElementType name='language'>
        <AttributeType name='type' values='English|German'><Occurences><Level minOccurs='0' maxOccurs='1'/></Occurences></AttributeType>
        <AttributeType name='lang' values='EN|DE'/>
      </ElementType>
      <ElementType name='termGrp' ID='2'><Occurences><Level minOccurs='1' maxOccurs='0'/></Occurences>
        <ElementType name='term'/>
      </ElementType>
    </ElementType>
  </ElementType>
</ElementType></Schema>";

        /// <summary>The editor's page: answers the controller's script calls and keeps what it was sent.</summary>
        private class Page : ScriptInvoker
        {
            /// <summary>
            /// The indexes are returned as one string, with the two names joined by the literal
            /// ARRAYDELIMITER token.
            /// </summary>
            public readonly Dictionary<string, object> Answers = new Dictionary<string, object>
            {
                ["getEntry"] = "<conceptGrp><languageGrp><language type='English' lang='EN'/><termGrp><term>water</term></termGrp></languageGrp></conceptGrp>",
                ["getSchema"] = Schema,
                ["getCurrentUser"] = "anna",
                ["getIndexes"] = "GermanARRAYDELIMITEREnglish",
                ["getWriteIndexes"] = "English",
                ["isChangeEntryClass"] = false,
                ["isEntryLevelRead"] = true,
                ["isEntryLevelWrite"] = true,
                ["isFullForm"] = true,
                ["saveEntry"] = true,
            };
            /// <summary>
            /// Indexing by function name overwrites earlier arguments, so only the last call to
            /// each function is kept.
            /// </summary>
            public readonly Dictionary<string, object[]> Calls = new Dictionary<string, object[]>();

            public override object Call(string function, object[] args)
            {
                Calls[function] = args;
                // Functions without an answer return null, as the table has no entry for them.
                return Answers.TryGetValue(function, out var answer) ? answer : null;
            }
        }

        [Fact]
        public void EditedTermIsSavedWithItsOldValue()
        {
            var page = new Page();
            var controller = new EditController(page);

            controller.init();

            Assert.True(controller.Active);
            var shown = new XmlDocument();
            // The first argument of applyLayout is the entry XML as shown, which carries the id
            // attributes the controller assigned to termGrp elements.
            shown.LoadXml((string)page.Calls["applyLayout"][0]);
            var termId = shown.SelectSingleNode("//termGrp/@id").Value;
            // Changing "water" to "waters" through that id must succeed before save is tried.
            Assert.True(controller.setValue(termId, "waters"));
            Assert.True(controller.save());
            // Save must succeed without the controller raising an alert on the page.
            Assert.False(page.Calls.ContainsKey("alert"));
            var saved = new XmlDocument();
            saved.LoadXml((string)page.Calls["saveEntry"][0]);
            var term = (XmlElement)saved.SelectSingleNode("/conceptGrp/languageGrp/termGrp");
            Assert.Equal("waters", term.InnerText);
            // The saved term keeps its previous text in an update attribute, and no mn attribute
            // is written.
            Assert.Equal("water", term.GetAttribute("update"));
            Assert.False(term.HasAttribute("mn"));
            // After a successful save, the controller calls closeEntry on the page.
            Assert.True(page.Calls.ContainsKey("closeEntry"));
        }

        [Fact]
        public void NewEntryThatBeginsWithADeclarationIsShown()
        {
            var page = new Page();
            // The XML declaration is put before the same entry XML, and a default entry class ID
            // of 3 is answered.
            page.Answers["getEntry"] = "<?xml version='1.0'?>" + page.Answers["getEntry"];
            page.Answers["getDefaultEntryClassId"] = 3;
            var controller = new EditController(page);

            controller.init();

            Assert.True(controller.Active);
            // The declaration must not stop the entry from being shown.
            Assert.True(page.Calls.ContainsKey("applyLayout"));
        }
    }
}

/*
 * Converts an OLIF file whose first entry's transfer block names the German term "Wasser", which
 * the second entry holds on its own, and checks that both end up in one concept. The steps run in
 * order: plug-in Init and InitReader, then Main.Analyse to find the entry structure, then the
 * definition built from that structure, then Main.Process. The termbase definition file is also
 * checked for the two language codes.
 */
using System.Linq;
using System.Xml;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Plugins.Olif;
using Xunit;

namespace Garletor.MultiTerm.Tests.Convert
{
    public class OlifConversionTests
    {
        /// <summary>
        /// The second entry repeats the German canonical form, part of speech and subject field
        /// given in the first entry's transfer block.
        /// </summary>
        private const string Olif = @"<?xml version=""1.0"" encoding=""utf-8""?>
<olif version=""2.0"">
  <header><user>ann</user></header>
  <body>
    <entry>
      <mono>
        <keyDC><canForm>water</canForm><language>en</language><ptOfSpeech>noun</ptOfSpeech><subjField>chemistry</subjField></keyDC>
        <monoDC><definition>clear liquid</definition></monoDC>
      </mono>
      <transfer><keyDC><canForm>Wasser</canForm><language>de</language><ptOfSpeech>noun</ptOfSpeech><subjField>chemistry</subjField></keyDC></transfer>
    </entry>
    <entry>
      <mono><keyDC><canForm>Wasser</canForm><language>de</language><ptOfSpeech>noun</ptOfSpeech><subjField>chemistry</subjField></keyDC></mono>
    </entry>
  </body>
</olif>";

        [Fact]
        public void OlifEntriesLinkedByTransferBecomeOneConcept()
        {
            var olif = ConvertHost.Plugin<Olif2MtiX>();
            var definition = ConvertHost.Definition(olif, "terms.olif", Olif);
            ((IPlugin)olif).Init();
            olif.InitReader();

            ConvertHost.Main.Analyse(definition);
            // The definition page: the structure found by the analysis becomes the termbase definition.
            foreach (Index index in olif.EntryBuilder.Indexes)
                if (index.Terms.Count == 0)
                    index.Terms.Add(new Term());
            olif.Definition.Create();
            // The definition builder gets a new Indexes made from the entry builder's, so both use
            // the analysed structure.
            olif.DefinitionBuilder.Indexes = new Indexes(olif.EntryBuilder.Indexes);
            ConvertHost.Main.Process(definition);

            var output = new XmlDocument();
            output.Load(definition.OutputFileName);
            var concept = (XmlElement)output.SelectSingleNode("/mtf/conceptGrp");
            // There are two OLIF entries in the input, but the output has a single concept.
            Assert.Single(output.SelectNodes("/mtf/conceptGrp").Cast<XmlNode>());
            Assert.Equal(new[] { "water", "Wasser" }, concept.SelectNodes("languageGrp/termGrp/term").Cast<XmlNode>().Select(n => n.InnerText));
            // The input language "de" comes out as the uppercase code "DE".
            Assert.Equal("DE", concept.SelectSingleNode("languageGrp[termGrp/term='Wasser']/language/@lang").Value);
            var termbaseDefinition = new XmlDocument();
            termbaseDefinition.Load(definition.DefinitionFileName);
            Assert.Equal(new[] { "EN", "DE" }, termbaseDefinition.SelectNodes("//Languages/ItemLocale").Cast<XmlNode>().Select(n => n.InnerText));
        }
    }
}

/*
 * Tests for the termbase definition entities: the languages XML built from a definition's indexes,
 * the read-write XML filtered by index label, depth-first flattening of nested field lists, the
 * neutral language and text direction an index takes from its locale, and the string flags of
 * input-model fields. A shared helper builds a definition with an English index and an Arabic
 * index whose third argument is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.MultiTerm.Core.Entities;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class EntitiesTests
    {
        /// <summary>
        /// Builds a new definition for each call, with an empty field list and two indexes in a
        /// fixed order, so each test starts from the same state.
        /// </summary>
        private static TermbaseDefinitionEntity Definition()
        {
            return new TermbaseDefinitionEntity(new DefinitionFieldsEntity(), new List<DefinitionIndexEntity>
            {
                new DefinitionIndexEntity("English", "en-US"),
                new DefinitionIndexEntity("Arabic", "ar-SA", true)
            });
        }

        [Fact]
        public void LanguagesXmlListsEveryIndexWithItsTargetOnlyFlag()
        {
            var list = XElement.Parse(Definition().GetLanguagesXml());

            // The values follow the index list order, and each is read as locale:targetOnly:text.
            // The Arabic index, built with true, gives "1", and English, built without it, gives
            // "0".
            Assert.Equal(new[] { "en-US:0:English", "ar-SA:1:Arabic" },
                list.Elements("ListValue").Select(v => (string)v.Attribute("locale") + ":" + (string)v.Attribute("targetOnly") + ":" + (string)v.Element("TextChild")));
        }

        [Fact]
        public void ReadWriteXmlKeepsOnlyTheFilteredIndexesAndMarksRightToLeftOnes()
        {
            // Filtering by the label "Arabic" leaves one index element. Its bidi attribute is
            // "true" because ar-SA is a right-to-left locale.
            var indexes = XElement.Parse(Definition().GetLanguagesReadWriteXml(new[] { "Arabic" })).Elements("index").ToList();

            Assert.Single(indexes);
            Assert.Equal("true", (string)indexes[0].Attribute("bidi"));
            Assert.Equal("ar-SA", (string)indexes[0].Element("name").Attribute("locale"));
            Assert.Equal("Arabic", indexes[0].Element("name").Value);
        }

        [Fact]
        public void FlattenListsParentsBeforeTheirChildren()
        {
            var fields = new DefinitionFieldsEntity
            {
                new DefinitionFieldEntity { Label = "A", DefinitionFieldsEntity = new DefinitionFieldsEntity { new DefinitionFieldEntity { Label = "B" } } },
                new DefinitionFieldEntity { Label = "C", DefinitionFieldsEntity = new DefinitionFieldsEntity() }
            };

            // Flatten walks depth-first and emits each parent before its children. A comes first,
            // then its child B, then the sibling C, whose empty child list adds nothing.
            Assert.Equal(new[] { "A", "B", "C" }, fields.Flatten().Select(f => f.Label));
        }

        [Fact]
        public void IndexDerivesItsNeutralLanguageAndDirectionFromTheLocale()
        {
            var index = new DefinitionIndexEntity("Hebrew", "he-IL");

            // The neutral language is the language part of the locale, so "he-IL" gives "he".
            Assert.Equal("he", index.NeutralLanguage);
            Assert.True(index.IsBidirectional);
            // A false fourth argument gives false even for a right-to-left locale, so it takes
            // precedence over the direction derived from the locale.
            Assert.False(new DefinitionIndexEntity("Hebrew", "he-IL", null, false).IsBidirectional);
            // A locale with no neutral culture behind it gives null rather than throwing.
            Assert.Null(DefinitionIndexEntity.GetNeutralLocale("x"));
        }

        [Fact]
        public void InputModelFlagsBecomeTrueOnlyForTheirMarkers()
        {
            // The two fields differ only in their third, fifth and sixth arguments ("yes"/"no",
            // "1"/"0", "*"/"1"), so those carry the three flags. Multiple becomes "true" only for
            // "*", so a "1" there stays "false".
            var field = new InputModelFieldEntity("Note", "", "yes", "1", "1", "*", null);
            var other = new InputModelFieldEntity("Note", "", "no", "1", "0", "1", null);

            Assert.Equal(new[] { "true", "true", "true" }, new[] { field.ReadOnly, field.Mandatory, field.Multiple });
            Assert.Equal(new[] { "false", "false", "false" }, new[] { other.ReadOnly, other.Mandatory, other.Multiple });
            // For an index, a "1" marker gives a Mandatory of "true".
            Assert.Equal("true", new InputModelIndexEntity("English", "en-US", "1").Mandatory);
        }
    }
}

/*
 * Checks the Newtonsoft.Json converters for the concept and termbase field models. A concept
 * attribute's value is read as the field class picked by its "type" property and written back with
 * that type. Enum values are read from their JSON names or their member names, and an unknown enum
 * name or field type throws.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Core.JsonProcessor;
using Newtonsoft.Json;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class JsonProcessorTests
    {
        [Fact]
        public void ConceptFieldsAreReadAsTheirKindAndWrittenBack()
        {
            // The first value's type is "TEXT" in upper case and the nested one "text", and both
            // are read as text fields. The transaction type "modified" is read as
            // ETransactionType.Modify.
            var json = @"{""id"":""12"",""entryClass"":{""id"":3},""attributes"":[
                {""name"":""Definition"",""value"":{""type"":""TEXT"",""value"":""clear liquid""}},
                {""name"":""See"",""value"":{""type"":""crossRef"",""crossRef"":""en:ice"",""value"":{""type"":""text"",""value"":""ice""}}},
                {""name"":""Picture"",""value"":{""type"":""multimedia"",""alt"":""drop"",""value"":""m7""}}],
                ""transactions"":[{""details"":{""user"":""ann"",""type"":""modified""}}]}";

            var concept = JsonConvert.DeserializeObject<ConceptModel>(json);

            var values = concept.Fields.Select(f => f.Value).ToList();
            Assert.Equal("clear liquid", ((ConceptModel.TextField)values[0]).Text);
            Assert.Equal("ice", ((ConceptModel.CrossReferenceField)values[1]).Value.Text);
            Assert.Equal("m7", ((ConceptModel.MultimediaField)values[2]).MultimediaId);
            Assert.Equal(ConceptModel.ETransactionType.Modify, concept.Transactions.Single().Details.Type);
            // Serializing the cross-reference field writes its type back as "crossRef".
            Assert.Contains(@"""type"":""crossRef""", JsonConvert.SerializeObject(concept.Fields.ElementAt(1)));
        }

        [Fact]
        public void EnumsWithoutTheirJsonNameAreReadByMemberName()
        {
            // "langSet" is translated to the member Languge. "Integer" and "custom" are matched to
            // the members Integer and Custom.
            var field = JsonConvert.DeserializeObject<TermbaseFieldModel>(@"{""level"":""langSet"",""dataType"":""Integer"",""type"":""custom""}");

            Assert.Equal(TermbaseFieldModel.EFieldLevel.Languge, field.Level);
            Assert.Equal(TermbaseFieldModel.EDataType.Integer, field.DataType);
            Assert.Equal(TermbaseFieldModel.EFieldType.Custom, field.Type);
        }

        [Fact]
        public void UnknownNamesAreRefused()
        {
            // An enum name with no translation throws. The message, found anywhere in the
            // exception text, contains "translation was not specified".
            var badEnum = Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<TermbaseFieldModel>(@"{""level"":""chapter""}"));
            Assert.Contains("translation was not specified", badEnum.ToString());

            // A value type that no field class handles ("sound") throws with "The provided field
            // type is invalid".
            var badField = Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<ConceptModel.Field>(@"{""value"":{""type"":""sound""}}"));
            Assert.Contains("The provided field type is invalid", badField.ToString());
        }
    }
}

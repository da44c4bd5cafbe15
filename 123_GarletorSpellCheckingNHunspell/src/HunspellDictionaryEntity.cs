/*
 * Maps the ote.HunspellDictionary table, keyed by DictionaryId, to two classes: a base carrying
 * only the language code and a subclass adding the affix and dictionary bytes.
 */
using Garletor.Core.Api.DataAccess;
using Garletor.Core.DataAccess;

namespace Garletor.SpellChecking.NHunspell
{
    [EntityAttribute(Schema = "ote", Table = "HunspellDictionary", PrimaryKey = "DictionaryId")]
    public class HunspellDictionaryBaseEntity : Entity
    {

        [EntityMember]
        public string LanguageCode
        {
            get;
            set;
        }
    }

    [EntityAttribute(Schema = "ote", Table = "HunspellDictionary", PrimaryKey = "DictionaryId")]
    public class HunspellDictionaryEntity : HunspellDictionaryBaseEntity
    {

        /// <summary>
        /// Unlike LanguageCode, neither byte array is marked EntityMember.
        /// </summary>
        public byte[] Affix
        {
            get;
            set;
        }

        public byte[] Dictionary
        {
            get;
            set;
        }
    }
}

/*
 * Maps the ote.UserDictionary table, keyed by DictionaryId, to a base class holding the user and
 * language that identify a row and a subclass adding the affix and dictionary bytes.
 */
using Garletor.Core.Api.DataAccess;
using Garletor.Core.DataAccess;

namespace Garletor.SpellChecking.NHunspell
{
    [EntityAttribute(Schema = "ote", Table = "UserDictionary", PrimaryKey = "DictionaryId")]
    public class UserDictionaryBaseEntity : Entity
    {
        [EntityMember]
        public string UserId
        {
            get;
            set;
        }
       
        [EntityMember]
        public string LanguageCode
        {
            get;
            set;
        }
    }

    [EntityAttribute(Schema = "ote", Table = "UserDictionary", PrimaryKey = "DictionaryId")]
    public class UserDictionaryEntity : UserDictionaryBaseEntity
    {

        /// <summary>
        /// Unlike UserId and LanguageCode, neither byte array is marked EntityMember.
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

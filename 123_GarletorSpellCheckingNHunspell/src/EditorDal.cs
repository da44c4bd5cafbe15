/*
 * Reads and writes Hunspell and per-user spell-checking dictionaries through the data layer, each
 * method opening its own context from DalBase and disposing it before returning. Lookups fill a
 * sample entity with the wanted language, and the user where there is one, pass it to Where.EQ,
 * and return the first match from QueryFirstOrDefault.
 */
using Garletor.Core.DataAccess;
using Garletor.SpellChecking.DictionaryImporter.Dal;

namespace Garletor.SpellChecking.NHunspell
{
    internal class EditorDal : DalBase
    {
        public EditorDal(DalConfiguration dalConfiguration) : base(dalConfiguration) { }

        public HunspellDictionaryEntity GetHunSpellDictionary(string language)
        {
            using (var context = CreateDBContext())
            {
                var query = new HunspellDictionaryEntity { LanguageCode = language };
                return context.QueryFirstOrDefault(Where.EQ(query));
            }
        }

        public bool CheckDictionary(string language)
        {
            using (var context = CreateDBContext())
            {
                // Queries through the base type, which has no Affix or Dictionary properties,
                // since only the presence of a row is needed.
                var query = new HunspellDictionaryBaseEntity { LanguageCode = language };
                HunspellDictionaryBaseEntity dictionary = context.QueryFirstOrDefault(Where.EQ(query));
                return dictionary != null;
            }
        }

        public UserDictionaryEntity GetUserDictionary(string userId, string language)
        {
            // A null or empty user or language returns null before any context is opened, so
            // callers see it the same way as no stored dictionary.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(language)) { return null; }
            using (var context = CreateDBContext())
            {
                var query = new UserDictionaryEntity { UserId = userId, LanguageCode = language };
                return context.QueryFirstOrDefault<UserDictionaryEntity>(Where.EQ(query));
            }
        }

        /// <summary>
        /// Uses a fresh context of its own, so nothing is shared with an earlier lookup of the same
        /// dictionary.
        /// </summary>
        public void SaveUserDictionary(UserDictionaryEntity dictionary)
        {
            using (var context = CreateDBContext())
            {
                context.Save(dictionary);
            }
        }
    }
}

/*
 * A language with its ID, code, name and full name, used for both sides of a LanguagePair.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Domain
{
    public class Language
    {
        public string ID { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }
    }
}

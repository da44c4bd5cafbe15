using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Entries
{
    /// <summary>
    /// A field value, with the fields nested under it.
    /// </summary>
    public class EntryField
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public IList<EntryField> Fields { get; set; }
    }
}

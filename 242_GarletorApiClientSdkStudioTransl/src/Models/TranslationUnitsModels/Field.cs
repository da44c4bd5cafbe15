using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels
{
    /// <summary>
    /// A field of translation units written to a translation memory: its name and its values.
    /// </summary>
    public class Field
    {
        public string FieldName { get; set; }

        public IEnumerable<string> Values { get; set; }
    }
}

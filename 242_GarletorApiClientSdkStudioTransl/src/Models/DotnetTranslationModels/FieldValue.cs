/*
 * Associates a field name with its string values, without the Type string that Field carries.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class FieldValue
    {
        public string FieldName { get; set; }

        public IEnumerable<string> Values { get; set; }
    }
}

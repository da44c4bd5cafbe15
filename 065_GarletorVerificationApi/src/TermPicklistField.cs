/*
 * Holds a termbase picklist field name and its values, both set only in the constructor.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.Verification.Api
{
    [Obsolete("This API is deprecated and will be removed in a future version.")]
    public class TermPicklistField
    {
        public TermPicklistField(string fieldName, IEnumerable<string> fieldValues)
        {
            FieldName = fieldName;
            // The sequence is stored by reference, so later changes to a mutable source show
            // through FieldValues.
            FieldValues = fieldValues;
        }

        public string FieldName
        {
            get;
            private set;
        }

        public IEnumerable<string> FieldValues
        {
            get;
            private set;
        }
    }
}

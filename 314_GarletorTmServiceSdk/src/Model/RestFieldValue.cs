using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RestFieldValue
    {
        /// <summary>
        /// The name of the field e.g "File"
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// The values to set for the field.
        /// Many languages don't have a representation for an empty array, though, so if the caller wants to delete field values
        /// (as opposed to setting a single field value to an empty string), it needs to account for this by passing null.
        /// e.g { FieldName="File", Values = ['FirstFile'] }
        /// or  { FieldName="File", Values = [] }
        /// or  { FieldName="File", Values = null }
        /// 
        /// This request will set the value of FieldName to "FirstFile".
        /// This request will remove the field "File".
        /// This request will set the valuel of FieldName to empty string "".
        /// </summary>
        public List<string> Values { get; set; }
    }
}

/*
 * Assigns one or more string values to the field named by FieldName.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestFieldValue
    {
        public string FieldName { get; set; }
        public List<string> Values { get; set; }
    }
}

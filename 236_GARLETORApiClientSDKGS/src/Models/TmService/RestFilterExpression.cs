namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    // Filter by the text associated with a number of fields, to limit
    // the search to specific types of entities you have previously
    // assigned. Include only those translation units in the search
    // that match the specified field conditions. You can specify
    // whether to include or exclude entities containing certain fields,
    // and whether to include or exclude entities containing specific
    // field value.
    public class RestFilterExpression
    {
        // When specifying the field value to include or exclude,
        // you can use a regular expression in the value field.
        public List<RequestField> Fields { get; set; }

        // One of the following text strings
        // - ANYFIELD - include or exclude if any field containing the
        //              field value is found
        // - ALLFIELD - include or exclude if all fields containing the
        //              field value are found
        // - NONE - translation unit must contain none of the filter values
        public string Expression { get; set; }
    }
}

/*
 * Holds a filter as an expression string plus a list of field definitions.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RestFilterExpression
    {
        public List<RequestField> Fields { get; set; }
        public string Expression { get; set; }
    }
}

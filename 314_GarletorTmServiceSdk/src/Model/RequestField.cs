/*
 * Holds a field name, its type as a string and a list of values.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RequestField
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public List<string> Values { get; set; }
    }
}

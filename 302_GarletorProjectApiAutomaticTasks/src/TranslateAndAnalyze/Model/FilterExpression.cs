/*
 * A filter expression made of a list of fields plus a string value.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class FilterExpression
    {
        public List<FilterField> Fields { get; set; }
        public string Value { get; set; }
    }
}

/*
 * One filter field, with its name, its value type and a list of string values.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class FilterField
    {
        public string Name { get; set; }
        public FieldValueType Type { get; set; }
        public List<string> Values { get; set; }
    }
}

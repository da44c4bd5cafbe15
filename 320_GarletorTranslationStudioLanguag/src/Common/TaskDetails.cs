/*
 * Plain mutable data holder implementing ITaskDetails: string id, names and comment plus outcome
 * and type enums, with no validation or behavior.
 */
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public class TaskDetails : ITaskDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ProjectName { get; set; }
        public string Comment { get; set; }
        public TaskOutcome Outcome { get; set; }
        public TaskType Type { get; set; }
    }
}

/*
 * Read-write contract for task details: string identifiers, names and comment plus the TaskOutcome
 * and TaskType enums; TaskDetails implements it.
 */
using Garletor.TranslationStudio.LanguageCloud.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITaskDetails
    {
        string Id { get; set; }
        string Name { get; set; }
        string ProjectName { get; set; }
        string Comment { get; set; }
        TaskOutcome Outcome { get; set; }
        TaskType Type { get; set; }
    }
}

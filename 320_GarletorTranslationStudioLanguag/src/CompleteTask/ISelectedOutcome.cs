/*
 * Holds the outcome and comment chosen when completing a task.
 */
namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    
    public interface ISelectedOutcome
    {
        string Comment { get; set; }

        string Outcome { get; set; }
    }
}

/*
 * Message carrying the name of a newly selected project phase.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages
{
    public class ProjectPhaseChangedMessage
    {
        public string NewPhaseName { get; set; }
    }
}

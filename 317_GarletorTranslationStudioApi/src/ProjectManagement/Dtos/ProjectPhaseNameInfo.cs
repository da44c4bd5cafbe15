/*
 * Carries a project phase's name, custom name and description as plain data.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement.Dtos
{
    public class ProjectPhaseNameInfo
    {
        public string Name { get; set; }

        public string CustomName { get; set; }

        public string Description { get; set; }
    }
}

/*
 * Pairs one assignment comment with an array of per-language-file assignment entries.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class AssignmentInfo
    {
        public string Comment { get; set; }

        public LanguageFileAssignmentInfo[] Files { get; set; }
    }
}

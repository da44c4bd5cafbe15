/*
 * Plain settable data pairing a task template with a display name and a custom flag.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
    public class BatchTaskItem
    {
        public IComplexTaskTemplate TaskTemplate { get; set; }
        public bool IsCustom { get; set; }
        public string DisplayName { get; set; }
    }
}

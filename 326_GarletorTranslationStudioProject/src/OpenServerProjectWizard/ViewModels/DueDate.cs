/*
 * Due-date filter choices; All is explicitly zero and therefore the default.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels
{
    public enum DueDate
    {
        All = 0,
        OverDue,
        WithinAWeek,
        WithinAMonth
    }
}

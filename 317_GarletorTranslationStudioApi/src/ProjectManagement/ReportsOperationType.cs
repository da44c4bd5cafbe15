/*
 * Operations on reports, each with an explicit value from 0 to 3.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public enum ReportsOperationType
    {
        Save = 0,
        Print = 1,
        Delete = 2,
        Activate = 3
    }
}

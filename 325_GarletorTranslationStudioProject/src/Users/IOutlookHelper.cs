/*
 * Declares one parameterless boolean check, CanUseOutlook.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
    public interface IOutlookHelper
    {
        bool CanUseOutlook();
    }
}

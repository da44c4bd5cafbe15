/*
 * Decides whether a project type falls in the group a condition targets; any condition target not
 * handled below accepts every project type.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    internal static class ConditionIsForHelper
    {
        internal static bool CheckConditionIsFor(ConditionIsFor conditionIsFor, ProjectType projectType)
        {
            switch (conditionIsFor)
            {
                case ConditionIsFor.LanguageCloudProject:
                {
                    // Four project types count as cloud projects, ScopingReport among them.
                    return projectType == ProjectType.Mpp
                        || projectType == ProjectType.RemoteMpp
                        || projectType == ProjectType.RemoteMppSingleFile
                        || projectType == ProjectType.ScopingReport;
                }

                case ConditionIsFor.ServerProject:
                {
                    return projectType == ProjectType.Server;
                }
                case ConditionIsFor.LocalProject:
                {
                    // None counts as local, so a project whose type is not set passes the
                    // LocalProject check.
                    return projectType == ProjectType.Local 
                           || projectType == ProjectType.None;
                }
                default:
                    return true;
            }
        }
    }
}

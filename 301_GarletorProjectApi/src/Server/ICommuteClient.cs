using System;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Talks to one project server for the projects published on it.
    /// </summary>
    public interface ICommuteClient
    {
        void CheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds);

        void UndoCheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds);

        ProjectPhaseInfo[] GetProjectPhases(Guid projectId);

        void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations);
    }
}

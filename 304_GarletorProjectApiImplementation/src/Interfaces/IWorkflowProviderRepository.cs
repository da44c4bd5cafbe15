/*
 * Declares access to the workflow of each projects provider, plus upkeep of manual tasks. Tasks
 * can be added or updated, removed one at a time or by project GUID, and their project
 * associations listed as GUID pairs.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IWorkflowProviderRepository
    {
        IWorkflow GetWorkflow(ProjectsProvider projectsProvider);

        void AddOrUpdateManualTask(ManualTask task);
        void RemoveManualTask(ManualTask task);
        void RemoveProjectManualTask(Guid projectGuid);
        List<KeyValuePair<Guid, Guid>> GetManualTaskProjectAssociations();
    }
}

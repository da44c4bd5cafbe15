/*
 * Immutable event payload that carries whether the refresh is explicit and a project GUID, which
 * stays Guid.Empty when the caller omits it.
 */
using System;

namespace Garletor.TranslationStudio.Api.Common
{
    public class RefreshLanguageCloudProjectsFilesViewServiceEvent
    {
        public RefreshLanguageCloudProjectsFilesViewServiceEvent(bool isExplicit, Guid projectGuid = default)
        {
            IsExplicit = isExplicit;
            ProjectGuid = projectGuid;
        }
        
        public bool IsExplicit { get; }
        public Guid ProjectGuid { get; }
    }
}

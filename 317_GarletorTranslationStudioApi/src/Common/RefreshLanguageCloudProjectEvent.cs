/*
 * Holds a refresh request whose three values are set once in the constructor and never change
 * afterward.
 */
using System;

namespace Garletor.TranslationStudio.Api.Common
{
    public class RefreshLanguageCloudProjectEvent
    {
        /// <summary>
        /// When only isExplicit is passed, ProjectGuid becomes Guid.Empty and BypassRefreshLock
        /// becomes false.
        /// </summary>
        public RefreshLanguageCloudProjectEvent(bool isExplicit, Guid projectGuid = default, bool bypassRefreshLock = false)
        {
            IsExplicit = isExplicit;
            ProjectGuid = projectGuid;
            BypassRefreshLock = bypassRefreshLock;
        }

        public bool IsExplicit { get; }
        public Guid ProjectGuid { get; }
        public bool BypassRefreshLock { get; }
    }
}

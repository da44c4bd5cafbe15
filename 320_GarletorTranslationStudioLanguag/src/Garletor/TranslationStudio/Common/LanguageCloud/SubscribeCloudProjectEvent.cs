/*
 * Carries one project Guid, fixed at construction, as an immutable message object.
 */
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public class SubscribeCloudProjectEvent
    {
        public SubscribeCloudProjectEvent(Guid projectId)
        {
            ProjectId = projectId;
        }
        
        /// <summary>
        /// Getter-only, so the constructor is its only setter.
        /// </summary>
        public Guid ProjectId { get; }
    }
}

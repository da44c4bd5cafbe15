/*
 * Event payload carrying a sequence of project Guids; the sequence is stored as passed, not
 * copied.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Events
{
    public class UnsubscribeCloudProjectEvent
    {
        public UnsubscribeCloudProjectEvent(IEnumerable<Guid> projectIds)
        {
            ProjectIds = projectIds;
        }

        public IEnumerable<Guid> ProjectIds { get; }
    }
}

/*
 * Event payload holding one project Guid, set once at construction.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Events
{
	public class CheckProjectMessagesEvent
	{
		public CheckProjectMessagesEvent(Guid projectId)
		{
			ProjectId = projectId;
		}

		public Guid ProjectId { get; }
	}
}

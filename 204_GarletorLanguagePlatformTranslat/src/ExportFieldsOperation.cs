using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Class to represent a server operation that applies a fields template to language direction(s).
	/// </summary>
	public class ScheduledFieldApplyOperation : ScheduledOperation
	{
		internal ScheduledFieldApplyOperation(ScheduledOperationEntity entity)
			: base(entity)
		{
		}

		/// <summary>
		/// Starts from an empty entity, whose WorkItemUniqueId has no value until one is assigned,
		/// so Refresh makes no server call.
		/// </summary>
		internal ScheduledFieldApplyOperation()
			: this(new ScheduledOperationEntity())
		{
		}

		/// <summary>
		/// The fields template to apply.
		/// </summary>
		public ServerBasedFieldsTemplate FieldsTemplate
		{
			get;
			internal set;
		}

		/// <summary>
		/// Not supported; this operation has already been queued.
		/// </summary>
		public override void Queue()
		{
			// Instances come from the server already queued, so queueing again always throws.
			throw new System.InvalidOperationException("This operation has already been queued");
		}

		/// <summary>
		/// Refresh the ScheduledOperation from the server and update the status information.
		/// </summary>
		public override void Refresh()
		{
			//update from server
			if (ScheduledOperationEntity.WorkItemUniqueId != null && !IsFinished && IsRunning)
			{
				// Polls only while a server work item exists and the operation is still running
				// and unfinished; once finished, or when no id is assigned, the cached entity is
				// kept. The whole entity is replaced, so status is read from the new one.
				ScheduledOperationEntity = FieldsTemplate.TranslationProviderServer.Service.GetScheduledOperation((Guid)ScheduledOperationEntity.WorkItemUniqueId);
			}
		}
	}

	/// <summary>
	/// Class to represent a server operation that applies language resources template to language direction(s).
	/// </summary>
	public class ScheduledLanguageResourcesApplyOperation : ScheduledOperation
	{
		internal ScheduledLanguageResourcesApplyOperation(ScheduledOperationEntity entity)
			: base(entity)
		{
		}

		internal ScheduledLanguageResourcesApplyOperation()
			: this(new ScheduledOperationEntity())
		{
		}

		/// <summary>
		/// The language resources template to apply.
		/// </summary>
		public ServerBasedLanguageResourcesTemplate LanguageResourcesTemplate
		{
			get;
			internal set;
		}

		/// <summary>
		/// Not supported; this operation has already been queued.
		/// </summary>
		public override void Queue()
		{
			throw new System.InvalidOperationException("This operation has already been queued");
		}

		/// <summary>
		/// Refresh the ScheduledOperation from the server and update the status information.
		/// </summary>
		public override void Refresh()
		{
			//update from server
			if (ScheduledOperationEntity.WorkItemUniqueId != null && !IsFinished && IsRunning)
			{
				// Same polling rule as the fields operation, but the server connection is reached
				// through the language resources template, which must be set before Refresh is
				// called.
				ScheduledOperationEntity = LanguageResourcesTemplate.TranslationProviderServer.Service.GetScheduledOperation((Guid)ScheduledOperationEntity.WorkItemUniqueId);
			}
		}
	}
}

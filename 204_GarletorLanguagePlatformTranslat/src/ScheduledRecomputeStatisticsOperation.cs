using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The translation memory server recomputing a memory's fuzzy index statistics in its own time: set the
	/// <see cref="TranslationMemory"/>, <see cref="Queue"/> it, then <see cref="ScheduledOperation.Refresh"/> until it is
	/// finished.
	/// </summary>
	public class ScheduledRecomputeStatisticsOperation : ScheduledOperation
	{
		public ScheduledRecomputeStatisticsOperation()
			: base(new ScheduledOperationEntity())
		{
		}

		/// <summary>The memory whose statistics the server recomputes.</summary>
		public ServerBasedTranslationMemory TranslationMemory { get; set; }

		public override void Queue()
		{
			if (TranslationMemory == null)
			{
				throw new InvalidOperationException("The operation has no translation memory to recompute the statistics of.");
			}
			ScheduledOperationEntity = TranslationMemory.TranslationProviderServer.Service.ScheduleRecomputeStatistics(TranslationMemory.Entity.Id);
		}

		/// <summary>Asks the server how the operation stands while it runs.</summary>
		public override void Refresh()
		{
			if (ScheduledOperationEntity.WorkItemUniqueId != null && IsRunning)
			{
				ScheduledOperationEntity = TranslationMemory.TranslationProviderServer.Service.GetScheduledOperation((Guid)ScheduledOperationEntity.WorkItemUniqueId);
			}
		}
	}
}

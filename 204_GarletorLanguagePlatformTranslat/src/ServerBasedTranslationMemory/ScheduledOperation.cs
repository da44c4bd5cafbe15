using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory
{
	/// <summary>
	/// An operation that the translation memory server runs in the background (an import, an export, a
	/// template change applied to its memories); <see cref="Refresh"/> asks the server how it stands.
	/// </summary>
	public abstract class ScheduledOperation
	{
		protected ScheduledOperation(ScheduledOperationEntity entity)
		{
			ScheduledOperationEntity = entity;
		}

		/// <summary>The operation as the server last reported it.</summary>
		protected internal ScheduledOperationEntity ScheduledOperationEntity { get; protected set; }

		public ScheduledOperationStatus Status => (ScheduledOperationStatus)ScheduledOperationEntity.Status;

		public bool IsRunning => Status == ScheduledOperationStatus.Queued || Status == ScheduledOperationStatus.InProgress;

		public bool IsFinished => Status == ScheduledOperationStatus.Done || Status == ScheduledOperationStatus.Cancelled || Status == ScheduledOperationStatus.Error;

		/// <summary>Hands the operation to the server.</summary>
		public abstract void Queue();

		/// <summary>Asks the server how the operation stands.</summary>
		public abstract void Refresh();
	}
}

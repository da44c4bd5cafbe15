using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IScheduledTask : ITaskBase
	{
		/// <summary>
		/// A plain EventHandler carries no status, so handlers must read Status themselves.
		/// </summary>
		event EventHandler StatusChanged;

		event EventHandler<ExecutionMessageEventArgs> MessageReported;

		DateTime CompletedAt { get; }

		TaskStatus Status { get; }

		int PercentComplete { get; }

		ITaskFile[] Files { get; }

		/// <summary>What the task reported as a whole, apart from its files' results.</summary>
		IExecutionResult Result { get; }

		IEnumerable<KeyValuePair<IProjectFile, FilePurpose>> OutputFiles { get; }

		ITaskLanguageDirection[] LanguageDirections { get; }

		ITaskFile[] TranslatableFiles { get; }

		string ExternalId { get; }

		DateTime StartedAt { get; }

		/// <summary>The user who created the task; null if the project does not know the user.</summary>
		IUser CreatedBy { get; }

		DateTime CreatedAt { get; }

		string Comment { get; set; }

		/// <summary>
		/// TaskStatus has both Cancelling and Cancelled, so Status need not be Cancelled as soon as
		/// this returns.
		/// </summary>
		void Cancel();
	}
}

using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// The status of a server project. The values are the server's status flags (pending 1, in progress 2,
	/// completed 4, archived 8, detached 16), so a set of statuses is sent to the server as their sum.
	/// </summary>
	[Flags]
	public enum ProjectStatus
	{
		None = 0,

		/// <summary>
		/// The server's pending projects.
		/// </summary>
		NotStarted = 1,

		/// <summary>
		/// A pending project as the server lists it.
		/// </summary>
		Planned = NotStarted,

		InProgress = 2,

		Completed = 4,

		/// <summary>
		/// The server's archived projects.
		/// </summary>
		Cancelled = 8,

		/// <summary>
		/// The server's detached projects.
		/// </summary>
		Delivered = 16,

		All = NotStarted | InProgress | Completed | Cancelled | Delivered
	}
}

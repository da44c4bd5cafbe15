using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Whether the server has a newer synchronization package of a project, and its time stamp.
	/// </summary>
	public class SynchronizationPackageInfo
	{
		public ServerProjectValidity Validity { get; set; }

		public DateTime? NewPackageTimeStamp { get; set; }
	}
}

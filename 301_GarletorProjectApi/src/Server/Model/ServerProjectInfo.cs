using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// What the server knows of one project: the project, whether it is valid and how its publication went.
	/// </summary>
	public class ServerProjectInfo
	{
		public Guid ProjectId { get; set; }

		public ServerProjectValidity Validity { get; set; }

		public ServerProject Project { get; set; }

		public AsyncServerOperation PublishProjectInfo { get; set; }
	}
}

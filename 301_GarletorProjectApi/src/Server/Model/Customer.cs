using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// The customer of a server project; a customer known by name only has no id or email.
	/// </summary>
	public class Customer
	{
		public Guid Id { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }
	}
}

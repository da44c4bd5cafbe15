/*
 * Declares a user with a read-only id and settable email, email type, full name, phone,
 * description and type.
 */
using System;

namespace Garletor.ProjectApi
{
	public interface IUser
	{
		string UserId { get; }

		string Email { get; set; }

		EmailType EmailType { get; set; }

		string FullName { get; set; }

		string PhoneNumber { get; set; }

		string Description { get; set; }

		string Type { get; set; }
	}
}

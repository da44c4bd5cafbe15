/*
 * Declares a source that yields a list of user id strings.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IDocumentUsersCollector
	{
		IList<string> GetUserIds();
	}
}

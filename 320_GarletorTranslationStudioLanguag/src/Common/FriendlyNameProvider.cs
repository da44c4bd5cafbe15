/*
 * Builds User entries for a set of user ids. Ids found in the cloud response get their first and
 * last name, and the rest get numbered placeholder names from StringResources.DummyUserName. Every
 * user created is marked with EmailType.ManualTask.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    internal class FriendlyNameProvider
	{
		public List<User> GetNewUsers(IEnumerable<AccountUserResponse> accountUsersRetrievedFromLC, IEnumerable<string> userIDsToLookInLC)
		{
			List<User> users = AddUsersFromLCResponse(accountUsersRetrievedFromLC);

			// Ids already in the response are removed here, and Except also drops duplicate
			// requested ids.
			IEnumerable<string> idsRemaining = userIDsToLookInLC.Except(accountUsersRetrievedFromLC.Select(u => u.UserId));
			users.AddRange(GetUsersWithDummyNames(idsRemaining));
			return users;
		}

		private List<User> AddUsersFromLCResponse(IEnumerable<AccountUserResponse> accountUsersRetrievedFromLC)
		{
			var users = new List<User>();
			int dummyUserIndex = 0;
			foreach (AccountUserResponse accountUserResponse in accountUsersRetrievedFromLC)
			{
				// A placeholder is used only when both names are blank. Otherwise the joined name
				// is trimmed, so a first name "A" with an empty last name gives "A".
				bool dummyName = string.IsNullOrWhiteSpace(accountUserResponse.FirstName) &&
								 string.IsNullOrWhiteSpace(accountUserResponse.LastName);
				var accountUser = new User(accountUserResponse.UserId)
				{
					FullName = dummyName ?
						string.Format(StringResources.DummyUserName, ++dummyUserIndex) :
						(accountUserResponse.FirstName + " " + accountUserResponse.LastName).Trim(),
					EmailType = EmailType.ManualTask
				};
				users.Add(accountUser);
			}

			return users;
		}

		public List<User> GetUsersWithDummyNames(IEnumerable<string> userIDs)
		{
			// This counter starts again at 1, apart from the one in AddUsersFromLCResponse.
			var dummyUserIndex = 0;
			var users = new List<User>();
			foreach (var userId in userIDs)
			{
				var accountUser = new User(userId)
				{
					FullName = string.Format(StringResources.DummyUserName, ++dummyUserIndex),
					EmailType = EmailType.ManualTask,
				};
				users.Add(accountUser);
			}

			return users;
		}
	}
}

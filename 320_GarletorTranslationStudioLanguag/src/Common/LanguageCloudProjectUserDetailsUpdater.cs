/*
 * Adds to a project's user cache the users whose IDs appear in its documents but are not yet
 * project users. IDs that look like 24-digit hexadecimal values are looked up through the
 * StudioBFF service, and the response is turned into users by FriendlyNameProvider.GetNewUsers.
 * All other IDs, and the looked-up IDs if the service call throws, go through
 * FriendlyNameProvider.GetUsersWithDummyNames instead. The project is saved only when at least one
 * user is added.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class LanguageCloudProjectUserDetailsUpdater : ILanguageCloudProjectUserDetailsUpdater
	{
		public void UpdateProjectWithDocumentUserIds (IProject project,
			IDocumentUsersCollector documentUserCollector,
			IStudioBFFService studioBFFService,
			ILogger log)
		{
			var userIdsInFiles = documentUserCollector.GetUserIds ();
			if (!userIdsInFiles.Any ()) {
				return;
			}

			var usersToAdd = new List<User> ();

			var userIdsToLookInLC = new List<string> ();
			var userIDsThatAreNotInLC = new List<string> ();

			var currentProjectUsers = project.GetProjectUsers ().Select (u => u.UserId);
			// Except drops IDs already on the project and also removes duplicates, so file IDs {a,
			// a, b} with existing user b leave only {a}.
			var ids = userIdsInFiles.Except (currentProjectUsers);

			foreach (var userId in ids) {
				// Only exactly 24 hexadecimal characters match; an ID like "user1" goes to the
				// placeholder list.
				if (Regex.IsMatch (userId, "^[0-9a-fA-F]{24}$")) {
					userIdsToLookInLC.Add (userId);
				} else {
					userIDsThatAreNotInLC.Add (userId);
				}
			}

			var friendlyNameProvider = new FriendlyNameProvider ();
			AddUsersRetrievedFromLC (studioBFFService, log, usersToAdd, userIdsToLookInLC, friendlyNameProvider);
			AddUsersThatAreNotLCUsers (usersToAdd, userIDsThatAreNotInLC, friendlyNameProvider);

			// Nothing is cached or saved when every ID was already present or the lists were
			// empty.
			if (usersToAdd.Any ()) {
				project.AddUsersToCache (usersToAdd.ToArray ());
				project.Save ();
			}
		}

		private void AddUsersThatAreNotLCUsers (List<User> usersToAdd, List<string> userIDsThatAreNotInLC, FriendlyNameProvider friendlyNameProvider)
		{
			if (userIDsThatAreNotInLC.Any ()) {
				usersToAdd.AddRange (friendlyNameProvider.GetUsersWithDummyNames (userIDsThatAreNotInLC));
			}
		}

		private void AddUsersRetrievedFromLC (IStudioBFFService studioBFFService, ILogger log, List<User> usersToAdd, List<string> userIDsToLookInLC, FriendlyNameProvider friendlyNameProvider)
		{
			if (userIDsToLookInLC.Any ()) {
				try {
					// Result blocks until the call finishes, and a failure surfaces as an
					// exception caught below.
					var users = studioBFFService.ListAccountUsersAsync (userIDsToLookInLC).Result;
					usersToAdd.AddRange (friendlyNameProvider.GetNewUsers (users.AccountUsers, userIDsToLookInLC));
				} catch (Exception ex) {
					// On failure the same IDs still get placeholder users, so they are not lost,
					// and the error is logged.
					usersToAdd.AddRange (friendlyNameProvider.GetUsersWithDummyNames (userIDsToLookInLC));
					log.LogError (ex, ex.Message);
				}
			}
		}

	}
}

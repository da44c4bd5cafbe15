/*
 * Maps a cloud task outcome key to its localized display text from StringResources. Keys are
 * matched exactly, and "retried" uses the TaskOutcome_retry resource. Any unlisted key, including
 * null, is returned as given, so custom outcomes show their raw name.
 */
namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    /// <summary>
    /// OutcomeDisplay utility class
    /// </summary>
    public static class OutcomeDisplay
	{
		/// <summary>
		/// Get translated resource
		/// </summary>
		/// <param name="outcomeLC">outcome a string</param>
		/// <returns></returns>
		public static string GetTranslatedResource(string outcomeLC)
		{
			// "cancel" and "cancelled" are separate keys with separate resources.
			switch (outcomeLC)
			{
				case "accepted":
					return StringResources.TaskOutcome_accepted;
				case "approved":
					return StringResources.TaskOutcome_approved;
				case "cancel":
					return StringResources.TaskOutcome_cancel;
				case "cancelled":
					return StringResources.TaskOutcome_cancelled;
				case "contentRejected":
					return StringResources.TaskOutcome_contentRejected;
				case "discarded":
					return StringResources.TaskOutcome_discarded;
				case "done":
					return StringResources.TaskOutcome_done;
				case "negotiated":
					return StringResources.TaskOutcome_negotiated;
				case "rejected":
					return StringResources.TaskOutcome_rejected;
				case "retried":
					return StringResources.TaskOutcome_retry;
				case "skipped":
					return StringResources.TaskOutcome_skipped;
				case "complete_reject":
					return StringResources.TaskOutcome_complete_reject;
				case "complete_accept":
					return StringResources.TaskOutcome_complete_accept;
				default:
					return outcomeLC;
			}
		}

    }
}

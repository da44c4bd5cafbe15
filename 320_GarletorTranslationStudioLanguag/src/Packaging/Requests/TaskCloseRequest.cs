/*
 * JSON body for closing a task, filled from the user's chosen outcome and optional comment.
 */
using Newtonsoft.Json;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Requests
{
	public class TaskCloseRequest
	{
		[JsonProperty("outcome")]
		public string Outcome;

		[JsonProperty("comment")]
		public string Comment;

		public TaskCloseRequest(ISelectedOutcome userChoices)
		{
			Outcome = userChoices.Outcome.ToString();
			// A null comment is sent as an empty string rather than as a JSON null.
			Comment = userChoices.Comment ?? string.Empty;
		}
	}
}

/*
 * An AI companion's settings in local model types: auto-translate switch, selected and available
 * prompts and connections, and a context segment count.
 */
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	public class AISettings
	{
		public bool AutoTranslateEnabled { get; set; }
		public Prompt SelectedPrompt { get; set; }
		public Connection SelectedConnection { get; set; }
		public IList<Prompt> Prompts { get; set; }
		public IList<Connection> Connections { get; set; }
		public int MaxContextSegments { get; set; }
	}
}

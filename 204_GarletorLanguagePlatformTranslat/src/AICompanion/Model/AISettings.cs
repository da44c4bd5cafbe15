using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// A companion's prompts and connections, and those selected.
	/// </summary>
	public class AISettings
	{
		public bool AutoTranslateEnabled { get; set; }

		public Prompt SelectedPrompt { get; set; }

		public Connection SelectedConnection { get; set; }

		public IList<Prompt> Prompts { get; set; }

		public IList<Connection> Connections { get; set; }

		/// <summary>
		/// How many segments around the searched one the companion is given.
		/// </summary>
		public int MaxContextSegments { get; set; }
	}
}

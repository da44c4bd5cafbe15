using System;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A translation memory a template to save uses.
	/// </summary>
	public class TranslationMemorySettings
	{
		public Guid Id { get; set; }

		public bool OverrideParent { get; set; }

		public string Scope { get; set; }

		public string Uri { get; set; }
	}
}

/*
 * The save-side counterpart of TermbasesDetails, listed in TemplateSettings.Termbases: the same
 * fields plus an Id beside TermbaseId.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A termbase a template to save uses.
	/// </summary>
	public class TermbaseSettings
	{
		public int Entries { get; set; }

		public bool HasNoLanguageMapping { get; set; }

		public Guid Id { get; set; }

		public bool IsDeleted { get; set; }

		public bool IsFileBased { get; set; }

		public bool IsLocal { get; set; }

		/// <summary>
		/// The same code-and-name Language type that TermbasesDetails uses.
		/// </summary>
		public List<Language> Languages { get; set; }

		public string Name { get; set; }

		public Guid TermbaseId { get; set; }

		public string Uri { get; set; }
	}
}

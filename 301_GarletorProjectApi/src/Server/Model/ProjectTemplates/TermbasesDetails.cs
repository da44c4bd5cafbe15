using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A termbase a server project template uses, with its languages.
	/// </summary>
	public class TermbasesDetails
	{
		public string Name { get; set; }

		public int Entries { get; set; }

		public List<Language> Languages { get; set; }

		public string Uri { get; set; }

		public bool IsLocal { get; set; }

		public bool IsFileBased { get; set; }

		public bool HasNoLanguageMapping { get; set; }

		public bool IsDeleted { get; set; }

		public Guid TermbaseId { get; set; }
	}
}

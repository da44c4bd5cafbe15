using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A translation memory a server project template uses, with its language pairs.
	/// </summary>
	public class TranslationMemoryDetails
	{
		public string Name { get; set; }

		public Guid TranslationMemoryId { get; set; }

		public string Uri { get; set; }

		public List<LanguagePair> LangPairs { get; set; }

		public string Scope { get; set; }

		public bool IsForAllLanguagePairs { get; set; }

		public string ParentUri { get; set; }

		public bool IsDeleted { get; set; }

		public bool IsLocal { get; set; }

		public bool OverrideParent { get; set; }
	}
}

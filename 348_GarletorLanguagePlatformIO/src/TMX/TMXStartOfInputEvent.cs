using System;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// The start of a TMX document: what its header says. The reader fills it from the header; a
	/// writer writes the header from it.
	/// </summary>
	public class TMXStartOfInputEvent : StartOfInputEvent
	{
		public TMXStartOfInputEvent()
		{
			Fields = new FieldDefinitions();
			CreationDate = DateTime.UtcNow;
		}

		/// <param name="sourceLanguage">The document's source language (srclang), a culture name or "*all*".</param>
		/// <param name="fields">The fields the units' values belong to; declared in the header.</param>
		public TMXStartOfInputEvent(string sourceLanguage, FieldDefinitions fields)
			: this()
		{
			SourceLanguage = sourceLanguage;
			if (fields != null)
				Fields = fields;
		}

		/// <summary>The TMX version the document declares.</summary>
		public string Version { get; set; }

		/// <summary>The source language (srclang): a culture name, or "*all*" when any variant may be the source.</summary>
		public string SourceLanguage { get; set; }

		public string CreationTool { get; set; }

		public string CreationToolVersion { get; set; }

		public DateTime CreationDate { get; set; }

		public string CreationUser { get; set; }

		/// <summary>The fields declared in the header, with their picklists.</summary>
		public FieldDefinitions Fields { get; set; }
	}
}

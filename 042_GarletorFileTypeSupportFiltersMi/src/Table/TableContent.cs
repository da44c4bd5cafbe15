/*
 * Mutable data holder for an id, a list of markup entities, one default metadata key/value pair, a
 * bilingual content handler, a file name and a list of paragraph units; the constructor starts
 * both lists empty and the file name as an empty string.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Table
{
	internal class TableContent
	{
		public Guid Id { get; set; }
		public IList<Entity> Xml { get; set; }
		public KeyValuePair<string, string> DefaultMetadataForParagraphUnits { get; set; }
		public IBilingualContentHandler ContentHandler { get; set; }
		public string FileName { get; set; }
		/// <summary>
		/// The setter is private, so callers fill this list in place rather than replacing it.
		/// </summary>
		public List<IParagraphUnit> ParagraphUnits { get; private set; }

		public TableContent()
		{
			Xml = new List<Entity>();
			FileName = string.Empty;
			ParagraphUnits = new List<IParagraphUnit>();
		}
	}
}
